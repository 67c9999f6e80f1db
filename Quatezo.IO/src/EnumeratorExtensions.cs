using System.Collections;
using System.Collections.Generic;

namespace Quatezo.IO
{
	internal static class EnumeratorExtensions
	{
		/// <summary>
		/// Walks a non-generic enumerator as a typed one, casting each item to T.
		/// </summary>
		public static IEnumerator<T> ToEnumerator<T>(this IEnumerator enumerator)
		{
			while (enumerator.MoveNext()) {
				yield return (T)enumerator.Current;
			}
		}
	}
}
