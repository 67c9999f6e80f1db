using System;

namespace Quatezo.Net
{
	/// <summary>
	/// Specifies the FTP operation error status;
	/// </summary>
	public enum FtpExceptionStatus
	{
		/// <summary>
		/// Indicates that the connection failed.
		/// </summary>
		ConnectionFailed,
		/// <summary>
		/// Indicates that the server closed the connection.
		/// </summary>
		ConnectionClosed,
		/// <summary>
		/// Indicates that there was a system error while createing the socket.
		/// </summary>
		SocketError,
		/// <summary>
		/// Indates that the connection could not be established because there
		/// was no such a host.
		/// </summary>
		UnknownHost,
		/// <summary>
		/// Thrown when an operation hasn't finished and the object disposed before that,
		/// i.e. IAsyncResult.Dispose() called before IAsyncResult.IsCompleted .
		/// </summary>
		NotFinished,
		/// <summary>
		/// Indicates that the command couldn't be sent to the server due to a communication error.
		/// </summary>
		ProtocolError,
		/// <summary>
		/// Indicates that due to a communication error a response couldn't be received from the
		/// server.
		/// </summary>
		ReceiveFailed,
		/// <summary>
		/// Indicates that there was an unknown error in the operation. It would be a bug
		/// in the class otherwise.
		/// </summary>
		UnknownError,
		/// <summary>
		/// Indicates that the command couldn't be sent to the server due to a commination
		/// error.
		/// </summary>
		SendFailed,
		/// <summary>
		/// Indicates that the server send an invalid response (code) after a command.
		/// </summary>
		InvalidResponse,
		/// <summary>
		/// Indicates that the operation timed out.
		/// </summary>
		Timeout,
		/// <summary>
		/// Indicates that there was an error in the callback function that performs the
		/// transfer during an asynchronous file transfer operation
		/// (OpenReadAsync, OpenWriteAsync, CwdAsync, DeleteAsync, etc).
		/// </summary>
		AsyncCallError,
		/// <summary>
		/// Indicates that the operation can not be performed by the server.
		/// </summary>
		OperationFailed
	}

}
