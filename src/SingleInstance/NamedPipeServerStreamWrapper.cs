/*
 * Adapts a named pipe server stream to the INamedPipeServerStream interface by forwarding each
 * member to one held Stream. The long constructor builds the pipe itself, while the Stream
 * constructor adopts any stream given to it. Connection members cast the held stream back to
 * NamedPipeServerStream; all other members call it as a plain Stream. CopyTo, CopyToAsync and
 * Synchronized take IStream arguments and reach their raw streams through StreamInstance. Close
 * and Dispose both release the held stream.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using System.Security.AccessControl;
using SystemInterface.IO;

namespace WPFSharedFiles.SingleInstance
{
	/// <summary>
	/// Wrapper class for System.IO.Pipes.NamedPipeServerStream using the interface INamedPipeServerStream
	/// </summary>
	public class NamedPipeServerStreamWrapper : INamedPipeServerStream
	{
		/// <summary>
		/// Every member forwards to this one stream, so the wrapper has no state of its own beyond
		/// it. It is a NamedPipeServerStream, or a stream wrapping one such as Stream.Synchronized's.
		/// </summary>
		private readonly Stream _namedPipeServerStream;

		/// <summary>
		/// Every argument passes straight to the NamedPipeServerStream constructor, so the pipe's
		/// name, instance limit, buffers and security are fixed here. The wrapper then owns the new
		/// pipe and releases it in Close or Dispose.
		/// </summary>
		public NamedPipeServerStreamWrapper(string pipeName, PipeDirection direction, int maxNumberOfServerInstances, PipeTransmissionMode transmissionMode, PipeOptions options, int inBufferSize, int outBufferSize, PipeSecurity pipeSecurity)
		{
			_namedPipeServerStream = new NamedPipeServerStream(pipeName, direction, maxNumberOfServerInstances, transmissionMode, options, inBufferSize, outBufferSize, pipeSecurity);
		}

		/// <summary>
		/// The stream is kept as given, so a stream that is not a NamedPipeServerStream serves every
		/// stream member; only the connection members need the pipe itself.
		/// </summary>
		public NamedPipeServerStreamWrapper(Stream stream)
		{
			_namedPipeServerStream = stream;
		}

		public IAsyncResult BeginWaitForConnection(AsyncCallback callback, object state)
		{
			// The cast requires the held stream to be a NamedPipeServerStream; a wrapper built
			// from another stream, such as the one Synchronized returns, throws
			// InvalidCastException here.
			return ((NamedPipeServerStream)_namedPipeServerStream).BeginWaitForConnection(callback, state);
		}

		/// <summary>
		/// The IAsyncResult must be the one returned by BeginWaitForConnection on this same pipe.
		/// The call blocks until that wait has finished.
		/// </summary>
		public void EndWaitForConnection(IAsyncResult asyncResult)
		{
			((NamedPipeServerStream)_namedPipeServerStream).EndWaitForConnection(asyncResult);
		}

		/// <summary>
		/// Stream.Close disposes the stream, so calling Close and then Dispose closes the same
		/// stream twice, which Stream allows.
		/// </summary>
		public void Close()
		{
			_namedPipeServerStream.Close();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing false nothing is touched, because other managed objects may already have
		/// been finalized.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_namedPipeServerStream.Dispose();
			}
		}

		#region IStream Members
		public bool CanRead
		{
			get { return _namedPipeServerStream.CanRead; }
		}

		public bool CanSeek
		{
			get { return _namedPipeServerStream.CanSeek; }
		}

		public bool CanTimeout
		{
			get { return _namedPipeServerStream.CanTimeout; }
		}

		public bool CanWrite
		{
			get { return _namedPipeServerStream.CanWrite; }
		}

		/// <summary>
		/// When the held stream is a pipe, CanSeek is false, and Length, Position, Seek and
		/// SetLength throw NotSupportedException.
		/// </summary>
		public long Length
		{
			get { return _namedPipeServerStream.Length; }
		}

		public long Position
		{
			get { return _namedPipeServerStream.Position; }
			set { _namedPipeServerStream.Position = value; }
		}

		public int ReadTimeout
		{
			get { return _namedPipeServerStream.ReadTimeout; }
			set { _namedPipeServerStream.ReadTimeout = value; }
		}

		public int WriteTimeout
		{
			get { return _namedPipeServerStream.WriteTimeout; }
			set { _namedPipeServerStream.WriteTimeout = value; }
		}

		/// <summary>
		/// Returns the held stream itself, so work done through it bypasses this wrapper. CopyTo
		/// and Synchronized use it to reach the stream inside another IStream.
		/// </summary>
		public Stream StreamInstance
		{
			get { return _namedPipeServerStream;  }
		}

		public IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, Object state)
		{
			return _namedPipeServerStream.BeginRead(buffer, offset, count, callback, state);
		}

		public IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, Object state)
		{
			return _namedPipeServerStream.BeginWrite(buffer, offset, count, callback, state);
		}

		public int EndRead(IAsyncResult asyncResult)
		{
			return _namedPipeServerStream.EndRead(asyncResult);
		}

		public void EndWrite(IAsyncResult asyncResult)
		{
			_namedPipeServerStream.EndWrite(asyncResult);
		}

		public void Flush()
		{
			_namedPipeServerStream.Flush();
		}

		public Task FlushAsync()
		{
			return _namedPipeServerStream.FlushAsync();
		}

		public int Read(byte[] buffer, int offset, int count)
		{
			return _namedPipeServerStream.Read(buffer, offset, count);
		}

		public Task<int> ReadAsync(byte[] buffer, int offset, int count)
		{
			return _namedPipeServerStream.ReadAsync(buffer, offset, count);
		}

		public Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			return _namedPipeServerStream.ReadAsync(buffer, offset, count, cancellationToken);
		}

		public int ReadByte()
		{
			return _namedPipeServerStream.ReadByte();
		}

		public long Seek(long offset, SeekOrigin origin)
		{
			return _namedPipeServerStream.Seek(offset, origin);
		}

		public void SetLength(long value)
		{
			_namedPipeServerStream.SetLength(value);
		}

		/// <summary>
		/// The argument's stream is wrapped, not this instance's, through the Stream constructor.
		/// </summary>
		public IStream Synchronized(IStream stream)
		{
			return new NamedPipeServerStreamWrapper(Stream.Synchronized(stream.StreamInstance));
		}

		public void Write(byte[] buffer, int offset, int count)
		{
			_namedPipeServerStream.Write(buffer, offset, count);
		}

		public Task WriteAsync(byte[] buffer, int offset, int count)
		{
			return _namedPipeServerStream.WriteAsync(buffer, offset, count);
		}


		public Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			return _namedPipeServerStream.WriteAsync(buffer, offset, count, cancellationToken);
		}

		public void WriteByte(byte value)
		{
			_namedPipeServerStream.WriteByte(value);
		}

		public void CopyTo(IStream destination)
		{
			// Copying runs until Read returns zero; on a pipe that happens only once the client
			// side has closed its end.
			_namedPipeServerStream.CopyTo(destination.StreamInstance);
		}

		public void CopyTo(IStream destination, int bufferSize)
		{
			_namedPipeServerStream.CopyTo(destination.StreamInstance, bufferSize);
		}

		public Task CopyToAsync(IStream destination)
		{
			return _namedPipeServerStream.CopyToAsync(destination.StreamInstance);
		}

		public Task CopyToAsync(IStream destination, int bufferSize)
		{
			return _namedPipeServerStream.CopyToAsync(destination.StreamInstance, bufferSize);
		}

		public Task CopyToAsync(IStream destination, int bufferSize, CancellationToken cancellationToken)
		{
			return _namedPipeServerStream.CopyToAsync(destination.StreamInstance, bufferSize, cancellationToken);
		}
		#endregion IStream Members
	}
}
