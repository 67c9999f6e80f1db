namespace Quatezo.Net
{
	/// <summary>
	/// Security of the connection; only named by FtpReflection's lookups (Ftp connects in plain
	/// FTP).
	/// </summary>
	public enum SecurityMode
	{
	}
}
