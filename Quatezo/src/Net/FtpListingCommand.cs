using System.Collections.Generic;

namespace Quatezo.Net
{
	/// <summary>
	/// Specifies the FTP LIST command type.
	/// </summary>
	public enum FtpListingCommand
	{
		/// <summary>
		/// LIST command.
		/// </summary>
		List,
		/// <summary>
		/// NLST command.
		/// </summary>
		Nlst,
		/// <summary>
		/// MLSD command.
		/// </summary>
		Mlsd
	}
}
