namespace Quatezo.Net
{
	/// <summary>
	/// Specifies the authentication method for HTTP connect based proxy.
	/// </summary>
	public enum FtpProxyHttpConnectAuthMethod
	{
		/// <summary>
		/// Basic authentication.
		/// </summary>
		Basic,
		/// <summary>
		/// Requests the Microsoft NTLM authentication protocol.
		/// </summary>
		Ntlm
	}
}
