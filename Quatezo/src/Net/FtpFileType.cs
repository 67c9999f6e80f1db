namespace Quatezo.Net
{
	/// <summary>
	/// Specifies the type of a listed item.
	/// </summary>
	public enum FtpFileType
	{
		/// <summary>
		/// A file.
		/// </summary>
		File = 0,
		/// <summary>
		/// A directory.
		/// </summary>
		Directory = 1,
		/// <summary>
		/// A symbolic link.
		/// </summary>
		Symlink = 2
	}
}
