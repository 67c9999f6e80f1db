/*
 * Internal state and flag enums for the FTP client: connection and transfer states, reply line
 * counts, file flags and data direction.
 */
using System;

namespace Quatezo.Net
{
	internal enum ConnectionState
	{
		Disconnected = 0,
		Connecting = 1,
		Connected = 2,
		Disconnecting = 3
	}

	internal enum ReplyKind
	{
		SingleLine = 1,
		MultiLine = 2
	}

	[Flags]
	internal enum InternalFileFlags : long
	{
		None = 0L,
		All = 2047L,
		Flag32 = 32L,
		Flag512 = 512L,
		Flag1 = 1L,
		Flag64 = 64L,
		Flag256 = 256L,
		Flag4 = 4L,
		Flag8 = 8L,
		Flag16 = 16L,
		Flag128 = 128L,
		Flag1024 = 1024L
	}

	[Flags]
	internal enum DataDirection
	{
		/// <summary>
		/// Both is 3, the OR of Send (2) and Receive (1), so it matches a test for either bit.
		/// </summary>
		Both = 3,
		Send = 2,
		Receive = 1
	}

	internal enum TransferState
	{
		Idle = 0,
		Running = 1,
		Aborted = 2
	}
}
