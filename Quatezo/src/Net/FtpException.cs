using System;

namespace Quatezo.Net
{
	/// <summary>
	/// An error of an FTP operation; the message is the server's reply, the socket's own message
	/// or one of the fixed texts of Ftp.
	/// </summary>
	public class FtpException : Exception
	{
		public FtpException(string message, Exception innerException, FtpExceptionStatus status)
			: base(message, innerException)
		{
			m_Status = status;
		}

		/// <summary>
		/// A new exception with the same message and status, wrapping this one, to be thrown from
		/// the caller's place.
		/// </summary>
		public FtpException CreateRethrowException()
		{
			return new FtpException(Message, this, m_Status);
		}

		private readonly FtpExceptionStatus m_Status;
	}
}
