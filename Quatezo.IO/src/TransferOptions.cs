namespace Quatezo.IO
{
	/// <summary>
	/// Options of a multiple-file transfer; only named by FtpReflection's lookups.
	/// </summary>
	public class TransferOptions
	{
	}
}
