using System;
using System.IO;
using System.Text;

namespace LANBEREL.Utility.Extensions
{
    public static class StreamExtension
    {
        private const int DefaultBufferSize = 81920;
        private const int ProbeLength = 4096;

        /// <summary>
        /// Copies the source from its position into the target at its position, in blocks of
        /// <paramref name="bufferSize"/> bytes. After each block <paramref name="progressReportCallback"/>
        /// gets the percentage copied (of the source's length, when it is known), and the copy stops
        /// early once <paramref name="isHalted"/> gives true.
        /// </summary>
        public static void StreamCopyTo(this Stream source, Stream target, int bufferSize = DefaultBufferSize,
            Action<int> progressReportCallback = null, Func<bool> isHalted = null)
        {
            if (progressReportCallback == null && isHalted == null)
            {
                source.CopyTo(target, bufferSize);
                return;
            }
            var total = source.CanSeek ? source.Length - source.Position : -1;
            var buffer = new byte[bufferSize];
            long copied = 0;
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, read);
                copied += read;
                if (progressReportCallback != null && total > 0)
                    progressReportCallback((int)(copied * 100 / total));
                if (isHalted != null && isHalted())
                    return;
            }
        }

        /// <summary>
        /// The whole content: a seekable stream is read from its start, another from where it stands.
        /// The stream is left at its end.
        /// </summary>
        public static byte[] ReadAllBytes(this Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer, DefaultBufferSize);
                return buffer.ToArray();
            }
        }

        /// <summary>
        /// Writes the bytes at the stream's position.
        /// </summary>
        public static void WriteData(this Stream stream, byte[] data)
        {
            if (data != null)
                stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Writes the rest of the source at the stream's position.
        /// </summary>
        public static void WriteData(this Stream stream, Stream source)
        {
            if (source != null)
                source.CopyTo(stream, DefaultBufferSize);
        }

        /// <summary>
        /// A readable and writable memory stream over a copy of the bytes, at its start.
        /// </summary>
        public static Stream AsStream(this byte[] data)
        {
            var stream = new MemoryStream();
            stream.WriteData(data);
            stream.Position = 0;
            return stream;
        }

        /// <summary>
        /// True when the content (from its start) is XML: after a byte order mark and white space it begins with '&lt;'.
        /// The position is kept.
        /// </summary>
        public static bool IsXml(this Stream stream)
        {
            var text = ReadHead(stream).TrimStart();
            return text.StartsWith("<", StringComparison.Ordinal);
        }

        /// <summary>
        /// True when the content (from its start) is plain text that is not XML: no zero bytes and
        /// not beginning with '&lt;'. The position is kept.
        /// </summary>
        public static bool IsTxt(this Stream stream)
        {
            var head = ReadHeadBytes(stream);
            if (head.Length == 0 || Array.IndexOf(head, (byte)0) >= 0)
                return false;
            return !Decode(head).TrimStart().StartsWith("<", StringComparison.Ordinal);
        }

        /// <summary>
        /// True when the content (from its start) is an HTML page. The position is kept.
        /// </summary>
        public static bool IsHtml(this Stream stream)
        {
            var text = ReadHead(stream).TrimStart();
            return text.StartsWith("<!DOCTYPE html", StringComparison.OrdinalIgnoreCase)
                   || text.StartsWith("<html", StringComparison.OrdinalIgnoreCase);
        }

        private static string ReadHead(Stream stream)
        {
            return Decode(ReadHeadBytes(stream));
        }

        private static byte[] ReadHeadBytes(Stream stream)
        {
            var position = stream.Position;
            try
            {
                stream.Position = 0;
                var buffer = new byte[ProbeLength];
                var read = 0;
                int count;
                while (read < buffer.Length && (count = stream.Read(buffer, read, buffer.Length - read)) > 0)
                    read += count;
                Array.Resize(ref buffer, read);
                return buffer;
            }
            finally
            {
                stream.Position = position;
            }
        }

        private static string Decode(byte[] head)
        {
            if (head.Length >= 3 && head[0] == 0xEF && head[1] == 0xBB && head[2] == 0xBF)
                return Encoding.UTF8.GetString(head, 3, head.Length - 3);
            if (head.Length >= 2 && head[0] == 0xFF && head[1] == 0xFE)
                return Encoding.Unicode.GetString(head, 2, head.Length - 2);
            if (head.Length >= 2 && head[0] == 0xFE && head[1] == 0xFF)
                return Encoding.BigEndianUnicode.GetString(head, 2, head.Length - 2);
            return Encoding.ASCII.GetString(head);
        }
    }
}
