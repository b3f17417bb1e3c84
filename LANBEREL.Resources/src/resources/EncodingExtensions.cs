using System.IO;
using System.Text;

namespace LANBEREL.Resources.resources
{
    /// <summary>
    /// Text and bytes of XML documents.
    /// </summary>
    public static class EncodingExtensions
    {
        /// <summary>
        /// The text of the bytes: UTF-8 unless a byte order mark names another encoding; the mark
        /// itself is not part of the text.
        /// </summary>
        public static string GetString(this byte[] bytes)
        {
            using (var reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
                return reader.ReadToEnd();
        }

        public static byte[] GetBytes(this string text, Encoding encoding)
        {
            return encoding.GetBytes(text);
        }
    }
}
