using System;
using System.Net.Sockets;
using System.IO;
using System.Security.Authentication;
using Quatezo.Net;
using Quatezo.Compression;

namespace Quatezo.Net
{
	/// <summary>
	/// Sits on top of a data stream in order to add zlib compression to it
	/// or to extract zlib compressed data from it.
	/// </summary>
	/// <remarks>
	/// It just wraps a ZlibOutputStream or a ZlibInputStream. Some methods throw
	/// NotSupportedExceptions.
	/// </remarks>
	/// <filterpriority>1</filterpriority>
	internal class ZlibStream : Stream
	{
		/// <summary>
		/// Initializes a new instance of a ZlibStream.
		/// </summary>
		/// <param name="stream">The stream that the ZlibStream embraces.</param>
		/// <param name="zip">True for compresing and false for decompressing.</param>
		/// <param name="keepOpen">Not used.</param>
		/// <filterpriority>1</filterpriority>
		public ZlibStream(Stream stream, bool zip, bool keepOpen) : base()
		{
			// The two header bytes are handled here in the constructor, so they are sent or
			// consumed before any payload reaches the zlib stream.
			if (zip)
			{
				// The zlib stream itself is given false, and the keepOpen argument is never read,
				// so the caller's choice has no effect here.
				m_Stream = new ZlibOutputStream(stream, false);
				// ZLIB stream conventions:
				stream.WriteByte(0x58);
				// These two bytes are written straight to the underlying stream, not through the
				// compressor, so they form a header ahead of the compressed data.
				stream.WriteByte(0x85);
			}
			else
			{
				// On the receive side the two header bytes are read and discarded unchecked, so a
				// wrong or short header is not detected here.
				m_Stream = new ZlibInputStream(stream, false);
				// ZLIB stream conventions:
				stream.ReadByte();
				stream.ReadByte();
			}
			// The raw stream is kept so Read can drain trailing bytes after decompression reports
			// the end.
			m_Connection = stream;
		}


		/// <summary>
		/// Reads decompressed data from the zlib stream.
		/// </summary>
		/// <param name="buffer">Array of bytes to store the bytes read.</param>
		/// <param name="offset">The location in array to store the data.</param>
		/// <param name="count">The number of bytes requested.</param>
		/// <returns>
		/// The number of decompressed bytes read.
		/// </returns>
		/// <filterpriority>1</filterpriority>
		public override int Read(byte[] buffer, int offset, int count)
		{
			/*
			 * Number of bytes, decompressed, read from stream.
			 * This number can be different from count, if data is compressed.
			 */
			int read;

			try
			{
				// Any exception from decompression, including I/O errors, becomes an FtpException
				// with status InvalidResponse.
				read = m_Stream.Read(buffer, offset, count);
			}
			catch (Exception ex)
			{
				throw new FtpException(
					"Error while extracting the compressed data stream.",
				 	ex, FtpExceptionStatus.InvalidResponse);
			}

			// A zero return with count of zero is a normal empty request, so draining happens only
			// when data was actually asked for.
			if (read == 0 && count > 0)
			{
				// No-data-left condition: skip the bytes remaining on the underlying stream.
				byte[] nextBlock = new byte[16];

				// Reads at most two 16-byte blocks of trailing data, up to 32 bytes; the bytes
				// read are thrown away, and anything past that stays on the stream.
				if (m_Connection.Read(nextBlock, 0, 16) > 0)
					m_Connection.Read(nextBlock, 0, 16);
			}

			return read;
		}

		/// <summary>
		/// Closes the wrapped zlib stream which completes the compression operation and
		/// writes off the remaining data.
		/// </summary>
		/// <filterpriority>1</filterpriority>
		public override void Close()
		{
			// Only the zlib stream is closed; whether that also closes the underlying connection
			// depends on the false passed at construction.
			m_Stream.Close();
		}

		/// <summary>
		/// Flushes the wrapped zlib stream.
		/// </summary>
		/// <filterpriority>1</filterpriority>
		public override void Flush()
		{
			m_Stream.Flush();
		}

		/// <summary>
		/// Writes a byte array to the zlib stream, it compresses the stream and writes the
		/// compressed version to the encapsulated underlying stream.
		/// </summary>
		/// <param name="buffer">Array of bytes containing the data to be compressed.</param>
		/// <param name="offset">Starting offset withing array.</param>
		/// <param name="count">Number of bytes to be compressed.</param>
		/// <filterpriority>1</filterpriority>
		public override void Write(byte[] buffer, int offset, int count)
		{
			m_Stream.Write(buffer, offset, count);
		}

		/// <summary>
		/// Throws a NotSupportedException because CanSeek returns false.
		/// </summary>
		/// <param name="value">N/A</param>
		/// <exception cref="T:System.NotSupportedException">
		/// Always thrown because CanSeek returns false.
		/// </exception>
		/// <filterpriority>1</filterpriority>
		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Throws a NotSupportedException because CanSeek returns false.
		/// </summary>
		/// <param name="offset">N/A</param>
		/// <param name="origin">N/A</param>
		/// <exception cref="T:System.NotSupportedException">
		/// Always thrown because CanSeek returns false.
		/// </exception>
		/// <filterpriority>1</filterpriority>
		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets whether the stream can be read.
		/// </summary>
		/// <filterpriority>1</filterpriority>
		public override bool CanRead
		{
			get { return m_Stream.CanRead; }
		}

		/// <summary>
		/// Always returns false.
		/// </summary>
		/// <filterpriority>1</filterpriority>
		public override bool CanSeek
		{
			get { return false; }
		}

		/// <summary>
		/// Gets if the zlib stream can accept more bytes.
		/// </summary>
		/// <filterpriority>1</filterpriority>
		public override bool CanWrite
		{
			get { return m_Stream.CanWrite; }
		}

		/// <summary>
		/// Returns the length of the wrapped zlib stream.
		/// </summary>
		/// <filterpriority>1</filterpriority>
		public override long Length
		{
			get { return m_Stream.Length; }
		}

		/// <summary>
		/// Returns the current position in the wrapped zlib stream.
		/// It throws a NotSupportedException when a value is tried to be assigned to
		/// the proeprty.
		/// </summary>
		/// <exception cref="T:System.NotSupportedException">
		/// When a value is tried to be assigned to the proeprty.
		/// </exception>
		/// <filterpriority>1</filterpriority>
		public override long Position
		{
			get { return m_Stream.Position; }
			set { throw new NotSupportedException(); }
		}


		/// <summary>Reference to the zlib stream doing the actual work.</summary>
		private readonly Stream m_Stream;
		/// <summary>Reference to the underlying data stream.</summary>
		private readonly Stream m_Connection;
	}
}
