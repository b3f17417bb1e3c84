using System;
using System.IO;

namespace LANBEREL.Utility.Streams
{
    public static class StreamHelper
    {
        /// <summary>
        /// Reads the stream from its position to the end in portions of <paramref name="bufferSize"/>
        /// bytes and hands each to <paramref name="action"/> with its offset from where the reading
        /// began and its length; the portion array holds exactly the bytes read.
        /// </summary>
        public static void ReadToAction(this Stream stream, Action<long, int, byte[]> action, int bufferSize = 81920)
        {
            var buffer = new byte[bufferSize];
            long position = 0;
            int read;
            while ((read = Fill(stream, buffer)) > 0)
            {
                var portion = new byte[read];
                Array.Copy(buffer, portion, read);
                action(position, read, portion);
                position += read;
            }
        }

        /// <summary>
        /// The bytes from the stream's position to its end; the stream is closed afterwards when
        /// <paramref name="closeStream"/> is set.
        /// </summary>
        public static byte[] ReadAllBytesFromStream(Stream stream, bool closeStream)
        {
            try
            {
                using (var buffer = new MemoryStream())
                {
                    stream.CopyTo(buffer);
                    return buffer.ToArray();
                }
            }
            finally
            {
                if (closeStream)
                    stream.Close();
            }
        }

        private static int Fill(Stream stream, byte[] buffer)
        {
            var total = 0;
            int read;
            while (total < buffer.Length && (read = stream.Read(buffer, total, buffer.Length - total)) > 0)
                total += read;
            return total;
        }
    }
}
