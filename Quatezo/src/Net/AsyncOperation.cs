namespace Quatezo.Net
{
	/// <summary>
	/// Holds information about an ongoing asynchronous operation.
	/// </summary>
	internal enum AsyncOperation
	{
		/// <summary>None, not runing</summary>
		None,
		/// <summary>Download, transferring data from server to client</summary>
		Download,
		/// <summary>Upload, transferring data from client to server</summary>
		Upload
	}
}
