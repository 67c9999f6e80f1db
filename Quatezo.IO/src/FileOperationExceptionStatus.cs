namespace Quatezo.IO
{
	public enum FileOperationExceptionStatus
	{
		/// <summary>
		/// The operation is not available for the entry.
		/// </summary>
		InvalidOperation
	}
}
