/*
 * Every Stream member forwards directly to the wrapped FileStream. Only construction and disposal
 * add behaviour: both log the file path, and disposal also closes the inner stream, which this
 * wrapper owns.
 */
using System;
using System.IO;

namespace LANBEREL.Utility.Streams
{
    /// <summary>
    /// A temporary file stream that reports, through the given log action, when its file is taken
    /// into use and when it is closed.
    /// </summary>
    public class TempStream : Stream
    {
        private readonly FileStream _inner;
        private readonly Action<string> _log;

        public TempStream(FileStream inner, Action<string> log)
        {
            _inner = inner;
            _log = log;
            // The log action must be non-null, since it is called here and again on disposal.
            _log(string.Format("Временный поток открыт: {0}", _inner.Name));
        }

        public override bool CanRead { get { return _inner.CanRead; } }
        public override bool CanSeek { get { return _inner.CanSeek; } }
        public override bool CanWrite { get { return _inner.CanWrite; } }
        public override long Length { get { return _inner.Length; } }

        public override long Position
        {
            get { return _inner.Position; }
            set { _inner.Position = value; }
        }

        public override void Flush()
        {
            _inner.Flush();
        }

        /// <summary>
        /// Reads, writes, seeks and length changes go straight through with no buffering of their
        /// own, so the position lives in the inner stream.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            return _inner.Read(buffer, offset, count);
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _inner.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            _inner.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _inner.Write(buffer, offset, count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Close and Dispose both reach here with disposing true: the close is logged
                // first, then the owned FileStream is disposed.
                _log(string.Format("Временный поток закрыт: {0}", _inner.Name));
                _inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
