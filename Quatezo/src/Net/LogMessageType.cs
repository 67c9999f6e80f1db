namespace Quatezo.Net
{
	/// <summary>
	/// Specifies the kind of a logged message.
	/// </summary>
	internal enum LogMessageType
	{
		/// <summary>
		/// Info is 0, so a default value is logged as Info.
		/// </summary>
		Info = 0,
		Command = 1,
		Response = 2
	}

	internal delegate void LogEventHandler(object sender, LogEventArgs e);
}
