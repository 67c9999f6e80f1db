namespace Quatezo.Net
{
	/// <summary>
	/// Enumerates possible file types for transferring files.
	/// </summary>
	public enum FtpTransferType
	{
		/// <summary>
		/// Enumeration element for Ascii file transfer.
		/// </summary>
		Ascii = 0,
		/// <summary>
		/// Enumeration element for Binary file transfer.
		/// </summary>
		Binary = 1
	}
}
