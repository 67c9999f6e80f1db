using System.Collections; // For Stack
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Quatezo.Net;

namespace Quatezo.Net
{
	/// <summary>
	/// The event handler for the directory listing events (returning LIST command
	/// contents).
	/// </summary>
	public delegate void FtpListingEventHandler(object sender, FtpListingEventArgs e);
}
