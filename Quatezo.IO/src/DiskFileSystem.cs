namespace Quatezo.IO
{
	/// <summary>
	/// The local disk; one shared instance.
	/// </summary>
	public class DiskFileSystem : FileSystem
	{
		public static readonly DiskFileSystem Default = new DiskFileSystem();

		private DiskFileSystem()
		{
		}
	}
}
