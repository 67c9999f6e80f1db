namespace Quatezo.Net
{
	/// <summary>
	/// A reply of the server: its three-digit code and the text of its last line.
	/// </summary>
	public class FtpResponse
	{
		internal FtpResponse(int code, string text)
		{
			Code = code;
			Text = text;
		}

		public int Code { get; private set; }

		public string Text { get; private set; }
	}
}
