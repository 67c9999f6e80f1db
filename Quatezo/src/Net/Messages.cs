/*
 * Holds constant message texts for path checks, aborted operations, the pairing of Begin and End
 * calls and failed connection setup; three of them carry a {0} placeholder for formatting.
 */
namespace Quatezo.Net
{
	/// <summary>
	/// Holds the error message texts.
	/// </summary>
	internal static class Messages
	{
		public const string IllegalCharactersInPath = "Illegal characters in path.";
		public const string PathCannotBeEmpty = "Path cannot be empty.";
		public const string PathCannotBeNull = "Path cannot be null.";
		public const string OperationAborted = "The operation was aborted.";
		/// <summary>
		/// Formatting with "Read" gives "EndRead can only be called once."
		/// </summary>
		public const string EndCalledOnce = "End{0} can only be called once.";
		/// <summary>
		/// The {0} slot takes a method name.
		/// </summary>
		public const string NonExistentMethod = "Non-existant method {0}.";
		/// <summary>
		/// Both {0} slots take the one argument, so formatting with "Read" starts the text with
		/// "Inconsistent BeginRead and EndRead methods."
		/// </summary>
		public const string InconsistentBeginEnd = "Inconsistent Begin{0} and End{0} methods. Methods' names or return values are different.";
		public const string SshServerNotSupported = "You are trying to connect to an SSH server that is not supported by UltimateFtp. Please use UltimateSftp or UltimateSshShellTelnet instead. It is available at http://www.vendor.example/component/sftp.net/";
		public const string ImplicitSslOnPlainServer = "You are trying to connect to an ordinary FTP or explicitly secured FTP/SSL server using the Implicit FTP/SSL mode. Please use Explicit security mode instead.";
		public const string NoWelcomeMessage = "No welcome message received within the allowed time. It is possible that you have tried to connect to the server with wrong security settings, be sure that the server is an ordinary FTP or explicitly secured FTP/SSL server and your security settings are correct.";
	}
}
