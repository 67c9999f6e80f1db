using System;

namespace Quatezo.Net
{
	/// <summary>
	/// Arguments of FtpListingEventHandler.
	/// </summary>
	public class FtpListingEventArgs : EventArgs
	{
	}
}
