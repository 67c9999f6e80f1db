using System.Net.Sockets;

namespace Quatezo.Net
{
	/// <summary>
	/// Specifies the FTP proxy server type.
	/// </summary>
	public enum FtpProxyType
	{
		/// <summary>
		/// No proxy.
		/// </summary>
		None,
		/// <summary>
		/// SOCKS4 proxy.
		/// </summary>
		Socks4,
		/// <summary>
		/// SOCKS4A proxy.
		/// </summary>
		Socks4A,
		/// <summary>
		/// SOCKS5 proxy.
		/// </summary>
		Socks5,
		/// <summary>
		/// HTTP connect proxy.
		/// </summary>
		HttpConnect,
		/// <summary>
		/// Site command (user@host).
		/// </summary>
		Site,
		/// <summary>
		/// User command (user@host).
		/// </summary>
		User,
		/// <summary>
		/// Open command (open host or user@host).
		/// </summary>
		Open
	}
}
