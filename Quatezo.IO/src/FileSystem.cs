namespace Quatezo.IO
{
	/// <summary>
	/// The file system an IFileInfo belongs to.
	/// </summary>
	public abstract class FileSystem
	{
	}
}
