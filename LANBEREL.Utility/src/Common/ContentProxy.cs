using System;
using System.IO;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Utility.Common
{
    /// <summary>
    /// Loads the content into a temporary stream with the fill action the first time it is asked for,
    /// and keeps that stream for later reads. The temporary file stream may be wrapped by the caller;
    /// a kept stream that can no longer be read is reported and loaded anew.
    /// </summary>
    public class ContentProxy : IContentProxy
    {
        private readonly Action<Stream> _fillAction;
        private readonly Func<FileStream, Stream> _wrapTempStreamFunc;
        private readonly Action _onCantReadAction;
        private Stream _stream;

        public ContentProxy(Action<Stream> fillAction)
        {
            _fillAction = fillAction;
        }

        public ContentProxy(Action<Stream> fillAction, Func<FileStream, Stream> wrapTempStreamFunc, Action onCantReadAction)
            : this(fillAction)
        {
            _wrapTempStreamFunc = wrapTempStreamFunc;
            _onCantReadAction = onCantReadAction;
        }

        public Stream Stream
        {
            get
            {
                if (_stream != null && !_stream.CanRead)
                {
                    if (_onCantReadAction != null)
                        _onCantReadAction();
                    _stream = null;
                }
                if (_stream == null)
                {
                    var stream = StreamLocator.GetTempStream();
                    if (_fillAction != null)
                        _fillAction(stream);
                    stream.Position = 0;
                    _stream = _wrapTempStreamFunc != null ? _wrapTempStreamFunc((FileStream)stream) : stream;
                }
                return _stream;
            }
        }

        public bool IsContentLoaded
        {
            get { return _stream != null; }
        }
    }
}
