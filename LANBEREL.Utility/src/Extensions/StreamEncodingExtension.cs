/*
 * Guesses a stream's text encoding from its first bytes. It checks the UTF-8 and UTF-16 byte order
 * marks first, then an XML declaration's encoding attribute, and falls back to UTF-8.
 */
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace LANBEREL.Utility.Extensions
{
    public static class StreamEncodingExtension
    {
        private static readonly Regex XmlDeclarationEncoding =
            new Regex("^\\s*<\\?xml[^>]*encoding\\s*=\\s*[\"']([^\"']+)[\"']", RegexOptions.IgnoreCase);

        /// <summary>
        /// Encoding of the content (from its start): the one its byte order mark or XML declaration
        /// names, else UTF-8. The position is kept.
        /// </summary>
        public static Encoding GetEncoding(this Stream stream)
        {
            // The stream must be seekable: the current position is saved and the start is read,
            // and the finally block restores the position even when the lookup throws.
            var position = stream.Position;
            try
            {
                stream.Position = 0;
                var head = new byte[1024];
                var count = stream.Read(head, 0, head.Length);
                if (count >= 3 && head[0] == 0xEF && head[1] == 0xBB && head[2] == 0xBF)
                    return Encoding.UTF8;
                if (count >= 2 && head[0] == 0xFF && head[1] == 0xFE)
                    return Encoding.Unicode;
                if (count >= 2 && head[0] == 0xFE && head[1] == 0xFF)
                    return Encoding.BigEndianUnicode;

                // Reading the head as ASCII is enough to find the declaration text. For example,
                // <?xml version="1.0" encoding="windows-1251"?> yields windows-1251, and an
                // unknown name makes Encoding.GetEncoding throw.
                var match = XmlDeclarationEncoding.Match(Encoding.ASCII.GetString(head, 0, count));
                return match.Success ? Encoding.GetEncoding(match.Groups[1].Value) : Encoding.UTF8;
            }
            finally
            {
                stream.Position = position;
            }
        }
    }
}
