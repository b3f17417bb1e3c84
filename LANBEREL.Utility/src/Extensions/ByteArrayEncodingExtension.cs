using System.IO;
using System.Text;

namespace LANBEREL.Utility.Extensions
{
    public static class ByteArrayEncodingExtension
    {
        /// <summary>
        /// Encoding of the content, found as for a stream over the same bytes.
        /// </summary>
        public static Encoding GetEncoding(this byte[] content)
        {
            using (var stream = new MemoryStream(content))
            {
                return stream.GetEncoding();
            }
        }
    }
}
