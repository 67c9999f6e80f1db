using System;
using System.IO;

namespace Quatezo.IO
{
	/// <summary>
	/// An entry of a file system (a file or a directory), as DiskFileInfo gives it.
	/// </summary>
	public interface IFileInfo
	{
		string Name { get; }
		string FullName { get; }
		string LongName { get; }
		DateTime LastAccessTime { get; }
		DateTime LastWriteTime { get; }
		DateTime CreationTime { get; }
		long Length { get; }
		bool IsFile { get; }
		bool IsDirectory { get; }
		bool IsSymlink { get; }
		bool IsArchiveItem { get; }
		FileAttributes Attributes { get; }
		FileSystem FileSystem { get; }
		void UpdateFullName(string fullName);
		bool Matches(SearchCondition conditions);
	}
}
