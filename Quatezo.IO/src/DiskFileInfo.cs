/*
 * Describes one disk entry as a snapshot of its name, full name, attributes, length and last write
 * time, taken when the object is built. The snapshot comes from a FileSystemInfo, from a path
 * opened as a FileInfo, or from values the caller supplies. With caller values no disk object is
 * kept, so the creation and access times cannot be read. IsFile and IsDirectory both come from the
 * Directory attribute bit.
 */
using System;
using System.IO;

namespace Quatezo.IO
{
	public class DiskFileInfo : IFileInfo
	{
		private readonly System.IO.FileSystemInfo _info;
		private string _fullName;
		private string _name;
		private readonly FileAttributes _attributes;
		private readonly DateTime _lastWriteTime;
		/// <summary>
		/// -1 means no length is known; the FileSystemInfo constructor leaves it so for
		/// directories.
		/// </summary>
		private readonly long _length = -1L;
		internal DiskFileInfo()
		{
		}

		public DiskFileInfo(System.IO.FileSystemInfo info)
		{
			_info = info;
			_attributes = _info.Attributes;
			System.IO.FileInfo fileInfo = _info as System.IO.FileInfo;
			if (fileInfo != null) {
				_length = fileInfo.Length;
			}
			_fullName = _info.FullName;
			_name = _info.Name;
			_lastWriteTime = _info.LastWriteTime;
		}

		public DiskFileInfo(string path)
		{
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
			_info = fileInfo;
			_attributes = fileInfo.Attributes;
			_length = fileInfo.Length;
			_fullName = fileInfo.FullName;
			_name = fileInfo.Name;
			_lastWriteTime = fileInfo.LastWriteTime;
		}

		/// <summary>
		/// Builds the entry from caller values without touching the disk, so _info stays null.
		/// </summary>
		public DiskFileInfo(string path, FileAttributes attrs, long size, DateTime lastWriteTime)
		{
			// A path with invalid characters is kept as given, since Path.GetFullPath would reject
			// it.
			_fullName = path.IndexOfAny(Path.GetInvalidPathChars()) != -1 ? path : Path.GetFullPath(path);
			int separatorIndex;
			char[] separators = new char[]
			{
				'\\',
				'/'
			};
			// Name is the text after the last backslash or slash, e.g. "dir/sub\file.txt" gives
			// "file.txt"; a trailing separator gives an empty name.
			separatorIndex = path.LastIndexOfAny(separators);
			_name = separatorIndex == -1 ? path : path.Substring(separatorIndex + 1);
			_attributes = attrs;
			_length = size;
			_lastWriteTime = lastWriteTime;
		}

		public string Name {
			get {
				return _name;
			}
		}

		public string FullName {
			get {
				return _fullName;
			}
		}

		public string LongName {
			get {
				return _fullName;
			}
		}

		/// <summary>
		/// Only the two names change; attributes, length and times keep their earlier values.
		/// </summary>
		void IFileInfo.UpdateFullName(string fullName)
		{
			_fullName = fullName;
			_name = Path.GetFileName(_fullName);
		}

		public DateTime LastAccessTime {
			get {
				// _info is null for entries built from plain values, so there is no object to read
				// the time from.
				if (_info == null) {
					throw new FileOperationException(string.Format("This '{0}' property is not available for file '{1}' because it does not exist or inaccessible.", "LastAccessTime", _fullName), FileOperationExceptionStatus.InvalidOperation);
				}
				return _info.LastAccessTime;
			}
		}

		public DateTime LastWriteTime {
			get {
				return _lastWriteTime;
			}
		}

		public DateTime CreationTime {
			get {
				if (_info == null) {
					throw new FileOperationException(string.Format("This '{0}' property is not available for file '{1}' because it does not exist or inaccessible.", "CreationTime", _fullName), FileOperationExceptionStatus.InvalidOperation);
				}
				return _info.CreationTime;
			}
		}

		public long Length {
			get {
				return _length;
			}
		}

		public bool IsFile {
			get {
				return (_attributes & FileAttributes.Directory) == 0;
			}
		}

		public bool IsDirectory {
			get {
				return (_attributes & FileAttributes.Directory) == FileAttributes.Directory;
			}
		}

		bool IFileInfo.IsSymlink {
			get {
				return false;
			}
		}

		bool IFileInfo.IsArchiveItem {
			get {
				return false;
			}
		}

		public FileAttributes Attributes {
			get {
				return _attributes;
			}
		}

		FileSystem IFileInfo.FileSystem {
			get {
				return DiskFileSystem.Default;
			}
		}

		/// <summary>
		/// A null condition matches every entry.
		/// </summary>
		public bool Matches(SearchCondition conditions)
		{
			return conditions == null || conditions.Matches(this);
		}

		public override string ToString()
		{
			return _fullName;
		}
	}
}
