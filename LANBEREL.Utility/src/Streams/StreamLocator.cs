using System.IO;

namespace LANBEREL.Utility.Streams
{
    /// <summary>
    /// Gives temporary streams for content of any size. A temporary stream lives in a file of the
    /// temp folder that is deleted when the stream is closed.
    /// </summary>
    public static class StreamLocator
    {
        private const int BufferSize = 81920;

        /// <summary>
        /// An empty temporary stream.
        /// </summary>
        public static Stream GetTempStream()
        {
            return new FileStream(Path.GetTempFileName(), FileMode.Create, FileAccess.ReadWrite, FileShare.None,
                BufferSize, FileOptions.DeleteOnClose);
        }

        /// <summary>
        /// An empty temporary stream with room for <paramref name="length"/> bytes.
        /// </summary>
        public static Stream GetTempStream(long length)
        {
            var stream = GetTempStream();
            stream.SetLength(length);
            stream.SetLength(0);
            return stream;
        }

        /// <summary>
        /// A temporary stream holding a copy of <paramref name="content"/>, positioned at its start.
        /// </summary>
        public static Stream GetTempStream(byte[] content)
        {
            var stream = GetTempStream();
            if (content != null)
            {
                stream.Write(content, 0, content.Length);
                stream.Position = 0;
            }
            return stream;
        }
    }
}
