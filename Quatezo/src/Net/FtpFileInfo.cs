namespace Quatezo.Net
{
	/// <summary>
	/// An entry of a remote listing: its bare name and whether it is a file or a directory (a
	/// link is neither).
	/// </summary>
	public class FtpFileInfo
	{
		internal FtpFileInfo(string name, bool isFile, bool isDirectory)
		{
			Name = name;
			IsFile = isFile;
			IsDirectory = isDirectory;
		}

		public string Name { get; private set; }

		public bool IsFile { get; private set; }

		public bool IsDirectory { get; private set; }
	}
}
