using System;
using System.IO;
using System.IO.Compression;

namespace Quatezo.Compression
{
	/// <summary>
	/// Compresses into raw deflate and, on Close, appends the zlib Adler-32 trailer of the data
	/// written. The two zlib header bytes are the caller's (ZlibStream writes them).
	/// </summary>
	internal class ZlibOutputStream : Stream
	{
		public ZlibOutputStream(Stream stream, bool leaveOpen)
		{
			m_Stream = stream;
			m_LeaveOpen = leaveOpen;
			m_Deflate = new DeflateStream(stream, CompressionMode.Compress, true);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			// Adler-32 (RFC 1950): a is 1 plus the bytes, b the sum of the a's, both modulo 65521.
			for (int i = offset; i < offset + count; i++)
			{
				m_A = (m_A + buffer[i]) % 65521;
				m_B = (m_B + m_A) % 65521;
			}
			m_Deflate.Write(buffer, offset, count);
		}

		public override void Close()
		{
			if (m_Deflate == null)
				return;
			m_Deflate.Close();
			m_Deflate = null;
			uint adler = (m_B << 16) | m_A;
			m_Stream.Write(new byte[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
			if (!m_LeaveOpen)
				m_Stream.Close();
			base.Close();
		}

		public override void Flush()
		{
			m_Deflate.Flush();
		}

		public override int Read(byte[] buffer, int offset, int count)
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
			get { return false; }
		}

		public override bool CanSeek
		{
			get { return false; }
		}

		public override bool CanWrite
		{
			get { return m_Deflate != null; }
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

		private readonly Stream m_Stream;
		private readonly bool m_LeaveOpen;
		private DeflateStream m_Deflate;
		private uint m_A = 1;
		private uint m_B;
	}
}
