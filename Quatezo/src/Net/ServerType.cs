namespace Quatezo.Net
{
	/// <summary>
	/// Enumerates possible server types with which can stand an Ftp object.
	/// </summary>
	public enum ServerType
	{
		/// <summary>
		/// Unknown server type.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// XFB server.
		/// </summary>
		Xfb,
		/// <summary>
		/// Zftp server.
		/// </summary>
		Zftp,
		/// <summary>
		/// Global Scape server.
		/// </summary>
		GlobalScape,
		/// <summary>
		/// Connect Enterprise UNIX server.
		/// </summary>
		ConnectEnterpriseUnix,
		/// <summary>
		/// WS FTP server.
		/// </summary>
		WsFtp,
		/// <summary>
		/// Nofeel server.
		/// </summary>
		Nofeel,
		/// <summary>
		/// File Zilla server.
		/// </summary>
		FileZilla,
		/// <summary>
		/// SERV-U server.
		/// </summary>
		Servu,
		/// <summary>
		/// vsftpd server.
		/// </summary>
		VsFtpd,
		/// <summary>
		/// VShell server.</summary>
		VShell,
		/// <summary>
		/// Gene6 server.
		/// </summary>
		Gene6,
		/// <summary>
		/// Microsoft FTP Service v7.
		/// </summary>
		MsFtp7,
		/// <summary>
		/// Tumbleweed server.
		/// </summary>
		Tumbleweed,
		/// <summary>
		/// Microsoft FTP server (IIS 5.0).
		/// </summary>
		MsFtp5,
		/// <summary>
		/// Microsoft FTP server.
		/// </summary>
		MsFtp,
		/// <summary>
		/// Cerberus server.
		/// </summary>
		Cerberus,
		/// <summary>
		/// EDI Pubnet server.
		/// </summary>
		EdiPubnet,
		/// <summary>
		/// Blue Coat server.
		/// </summary>
		BlueCoat,
		/// <summary>
		/// IBM 4690 FTP server.
		/// </summary>
		IbmFtp
	}
}
