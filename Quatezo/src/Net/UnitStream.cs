using System.IO;

namespace Quatezo.Net
{
	/// <summary>
	/// Provides an encapsulating Stream implementation
	/// that forwards all methods and properties to the encapsulated (internal) stream.
	/// Closing the stream also disconnects the owning Ftp object.
	/// </summary>
	internal class UnitStream : Stream
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of a UnitStream to encapsulate the specefic stream.
		/// </summary>
		/// <param name="stream">The stream to be encapsulated.</param>
		/// <param name="ftp">The Ftp object to be disconnected when the stream is closed.</param>
		public UnitStream(Stream stream, Ftp ftp)
			: base()
		{
			// The stream and the Ftp object are stored without a null check, so a null argument
			// fails only on first use.
			m_Stream = stream;
			m_Ftp = ftp;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Forwards the call to the encapsulated stream and disconnects the Ftp object.
		/// </summary>
		/// <seealso cref="Stream.Close()"/>
		public override void Close()
		{
			// The outer finally makes Disconnect run even when closing the inner stream throws, so
			// the session never stays open after Close.
			try
			{
				try
				{
					m_Stream.Close();
				}
				catch (FtpException e)
				{
					// Only FtpException is rethrown through CreateRethrowException; any other
					// exception type passes through unchanged.
					throw e.CreateRethrowException();
				}
			}
			finally
			{
				// Disconnect runs after the inner Close, so the data stream is finished before the
				// control session ends.
				m_Ftp.Disconnect();
			}
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.Flush()"/>
		public override void Flush()
		{
			m_Stream.Flush();
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.Read(byte[], int, int)"/>
		public override int Read(byte[] buffer, int offset, int count)
		{
			try
			{
				// Read and Write wrap FtpException the same way Close does, but Seek, SetLength,
				// Flush and the properties let every exception pass through as it is.
				return m_Stream.Read(buffer, offset, count);
			}
			catch (FtpException e)
			{
				throw e.CreateRethrowException();
			}
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.Seek(long, SeekOrigin)"/>
		public override long Seek(long offset, SeekOrigin origin)
		{
			// Whether seeking works depends wholly on the inner stream; for the zlib wrapper this
			// always throws NotSupportedException.
			return m_Stream.Seek(offset, origin);
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.SetLength(long)"/>
		public override void SetLength(long value)
		{
			m_Stream.SetLength(value);
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.Write(byte[], int, int)"/>
		public override void Write(byte[] buffer, int offset, int count)
		{
			try
			{
				m_Stream.Write(buffer, offset, count);
			}
			catch (FtpException e)
			{
				throw e.CreateRethrowException();
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.CanRead"/>
		public override bool CanRead
		{
			get { return m_Stream.CanRead; }
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.CanSeek"/>
		public override bool CanSeek
		{
			get { return m_Stream.CanSeek; }
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.CanWrite"/>
		public override bool CanWrite
		{
			get { return m_Stream.CanWrite; }
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.Length"/>
		public override long Length
		{
			get { return m_Stream.Length; }
		}

		/// <summary>
		/// Forwards the call to the encapsulated stream.
		/// </summary>
		/// <seealso cref="Stream.Position"/>
		public override long Position
		{
			get { return m_Stream.Position; }
			set { m_Stream.Position = value; }
		}
		#endregion

		#region Fields

		/// <summary>
		/// The stream encapsulated by the UnitStream.
		/// </summary>
		private readonly Stream m_Stream;

		/// <summary>
		/// The Ftp object disconnected when the stream is closed.
		/// </summary>
		private readonly Ftp m_Ftp;
		#endregion
	}
}
