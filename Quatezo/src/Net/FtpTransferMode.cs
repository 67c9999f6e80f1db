namespace Quatezo.Net
{
	/// <summary>
	/// Enumerates possible modes for file transfer.
	/// </summary>
	public enum FtpTransferMode
	{
		/// <summary>
		/// Block mode.
		/// </summary>
		Block = 3,
		/// <summary>
		/// Stream mode.
		/// </summary>
		Stream = 1,
		/// <summary>
		/// Z-lib compressed.
		/// </summary>
		ZlibCompressed = 2,
	}
}
