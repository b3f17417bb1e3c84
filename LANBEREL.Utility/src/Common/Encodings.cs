using System.Text;

namespace LANBEREL.Utility.Common
{
    /// <summary>
    /// Encodings used by the exchange formats.
    /// </summary>
    public static class Encodings
    {
        /// <summary>
        /// Cyrillic code page 1251, the encoding of the state formats' XML files.
        /// </summary>
        public static Encoding Windows1251
        {
            get { return Encoding.GetEncoding(1251); }
        }
    }
}
