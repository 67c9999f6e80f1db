using System;

namespace Quatezo.Net
{
	/// <summary>
	/// Arguments of LogEventHandler.
	/// </summary>
	internal class LogEventArgs : EventArgs
	{
	}
}
