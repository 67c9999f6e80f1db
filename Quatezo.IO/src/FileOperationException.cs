using System;

namespace Quatezo.IO
{
	/// <summary>
	/// Only the message is passed on to the base Exception; Message returns it unchanged.
	/// </summary>
	public class FileOperationException : Exception
	{
		public FileOperationException(string message, FileOperationExceptionStatus status) : base(message)
		{
		}
	}
}
