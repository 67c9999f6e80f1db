using System;

namespace Quatezo.Net
{
	/// <summary>
	/// Provides an enumeration for the permissions to the file (Unix file attributes).
	/// </summary>
	[Flags]
	public enum FtpFilePermissions
	{
		/// <summary>
		/// Group execute permission.
		/// </summary>
		GroupExecute = (1 << 4),
		/// <summary>
		/// Group read permission.
		/// </summary>
		GroupRead = (1 << 6),
		/// <summary>
		/// Group write permission.
		/// </summary>
		GroupWrite = (1 << 5),
		/// <summary>
		/// Public execute permission.
		/// </summary>
		PublicExecute = (1 << 0),
		/// <summary>
		/// Public read permission.
		/// </summary>
		PublicRead = (1 << 2),
		/// <summary>
		/// Public write permission.
		/// </summary>
		PublicWrite = (1 << 1),
		/// <summary>
		/// Owner execute permission.
		/// </summary>
		OwnerExecute = (1 << 8),
		/// <summary>
		/// Owner read permission.
		/// </summary>
		OwnerRead = (1 << 10),
		/// <summary>
		/// Owner write permission.
		/// </summary>
		OwnerWrite = (1 << 9),
		/// <summary>
		/// All permissions.
		/// </summary>
		All = (OwnerRead | OwnerWrite | OwnerExecute) | (GroupRead | GroupWrite | GroupExecute) | (PublicRead | PublicWrite | PublicExecute)
	}

}
