using System;
using System.IO;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Utility.Common
{
    /// <summary>
    /// Loads the content into a temporary stream with the fill action the first time it is asked for,
    /// and keeps that stream for later reads.
    /// </summary>
    public class ContentProxy : IContentProxy
    {
        private readonly Action<Stream> _fillAction;
        private Stream _stream;

        public ContentProxy(Action<Stream> fillAction)
        {
            _fillAction = fillAction;
        }

        public Stream Stream
        {
            get
            {
                if (_stream == null)
                {
                    var stream = StreamLocator.GetTempStream();
                    if (_fillAction != null)
                        _fillAction(stream);
                    stream.Position = 0;
                    _stream = stream;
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
