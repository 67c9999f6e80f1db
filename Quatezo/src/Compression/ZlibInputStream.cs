using System;
using System.IO;
using System.IO.Compression;

namespace Quatezo.Compression
{
	/// <summary>
	/// Decompresses raw deflate data. The zlib header and the Adler-32 trailer are left to the
	/// caller (ZlibStream reads and skips them); the checksum is not verified.
	/// </summary>
	internal class ZlibInputStream : Stream
	{
		public ZlibInputStream(Stream stream, bool leaveOpen)
		{
			m_Deflate = new DeflateStream(stream, CompressionMode.Decompress, leaveOpen);
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return m_Deflate.Read(buffer, offset, count);
		}

		public override void Close()
		{
			m_Deflate.Close();
			base.Close();
		}

		public override void Flush()
		{
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		public override bool CanRead
		{
			get { return m_Deflate.CanRead; }
		}

		public override bool CanSeek
		{
			get { return false; }
		}

		public override bool CanWrite
		{
			get { return false; }
		}

		public override long Length
		{
			get { throw new NotSupportedException(); }
		}

		public override long Position
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		private readonly DeflateStream m_Deflate;
	}
}
