namespace Quatezo.Net
{
	/// <summary>
	/// Request over FTP; only named by FtpReflection's lookups.
	/// </summary>
	public class FtpWebRequest
	{
	}
}
