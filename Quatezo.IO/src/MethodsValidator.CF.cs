/*
 * Lists each public field of the given type whose declared type is MethodInfo and whose static
 * value is null. Indexes count only the MethodInfo fields, and an empty string means none were
 * null.
 */
using System;
using System.Reflection;

internal class MethodsValidator
{
	public static string Validate(Type type)
	{
		string result = string.Empty;
		FieldInfo[] fields = type.GetFields();
		int index = 0;
		foreach (FieldInfo field in fields) {
			if (field.FieldType.Equals(typeof(MethodInfo))) {
				MethodInfo method = field.GetValue(null) as MethodInfo;
				if (method == null) {
					result += string.Format("Index: {0}, Name: {1} failed; \r\n", index, field.Name);
				}
				index++;
			}
		}
		return result;
	}
}
