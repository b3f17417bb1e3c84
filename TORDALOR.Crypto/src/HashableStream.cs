/*
 * Acts as a write-only pass-through stream: every Write feeds the bytes into a SHA-256 transform,
 * then forwards them unchanged to the wrapped stream. Reading HashValue finalizes the transform
 * once and caches the digest, so all writes must finish before the first read. Reads, seeks,
 * length and position are unsupported, so it can only be used as a forward-only sink.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace TORDALOR.Crypto
{
    /// <summary>
    /// Поток записи, который передает данные во внутренний поток и считает хэш SHA-256 всего
    /// записанного. Внутренний поток не закрывается.
    /// </summary>
    public class HashableStream : Stream
    {
        private readonly Stream _inner;
        private readonly HashAlgorithm _hash = SHA256.Create();
        /// <summary>
        /// Null until HashValue is first read; after that it holds the digest and also marks the
        /// stream as closed to writes.
        /// </summary>
        private byte[] _hashValue;

        public HashableStream(Stream inner)
        {
            _inner = inner;
        }

        /// <summary>
        /// Хэш записанных данных; после первого обращения запись запрещена.
        /// </summary>
        public byte[] HashValue
        {
            get
            {
                if (_hashValue == null)
                {
                    // Finalizing with an empty block adds no data; caching the result keeps later
                    // reads from finalizing again, which would return the digest of empty input.
                    _hash.TransformFinalBlock(new byte[0], 0, 0);
                    _hashValue = _hash.Hash;
                }
                return _hashValue;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The digest is already fixed, so accepting more bytes would leave the hash and the
            // written data out of step.
            if (_hashValue != null) throw new InvalidOperationException();
            _hash.TransformBlock(buffer, offset, count, null, 0);
            _inner.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            _inner.Flush();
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
            get { return true; }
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

        protected override void Dispose(bool disposing)
        {
            // Only the SHA-256 instance is released here; _inner stays with whoever created it.
            if (disposing) _hash.Dispose();
            base.Dispose(disposing);
        }
    }
}
