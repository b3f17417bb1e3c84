using System;
using System.Text;
using System.Text.RegularExpressions;

namespace LANBEREL.Utility.Extensions
{
    public static class ByteArrayExtension
    {
        private const int DeclarationProbeLength = 200;

        private static readonly Regex XmlDeclarationEncoding =
            new Regex("^<\\?xml[^>]*\\sencoding\\s*=\\s*[\"']([^\"']+)[\"']", RegexOptions.CultureInvariant);

        /// <summary>
        /// Guesses the text encoding of the bytes: a byte order mark, else the encoding named by an
        /// XML declaration, else UTF-8 when the bytes are valid UTF-8, else windows-1251. Null for
        /// null bytes or a declared encoding that is unknown.
        /// </summary>
        public static Encoding TryHackEncoding(this byte[] content)
        {
            if (content == null)
                return null;
            if (content.Length >= 3 && content[0] == 0xEF && content[1] == 0xBB && content[2] == 0xBF)
                return Encoding.UTF8;
            if (content.Length >= 2 && content[0] == 0xFF && content[1] == 0xFE)
                return Encoding.Unicode;
            if (content.Length >= 2 && content[0] == 0xFE && content[1] == 0xFF)
                return Encoding.BigEndianUnicode;

            var head = Encoding.ASCII.GetString(content, 0, Math.Min(content.Length, DeclarationProbeLength));
            var declaration = XmlDeclarationEncoding.Match(head);
            if (declaration.Success)
            {
                try
                {
                    return Encoding.GetEncoding(declaration.Groups[1].Value);
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }

            try
            {
                new UTF8Encoding(false, true).GetString(content);
                return Encoding.UTF8;
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding(1251);
            }
        }
    }
}
