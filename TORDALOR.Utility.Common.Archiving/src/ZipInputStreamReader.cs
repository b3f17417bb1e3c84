/*
 * Extension on SharpZipLib's ZipInputStream that copies what is left of the stream into a byte
 * array in 4096-byte chunks, and can close the source afterwards.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace TORDALOR.Utility.Common.Archiving
{
    public static class ZipInputStreamReader
    {
        public static byte[] ReadAllBytesFromStream(this ZipInputStream stream, bool fClose)
        {
            using (var res = new MemoryStream())
            {
                byte[] buf = new byte[4096];
                while (true)
                {
                    int read = stream.Read(buf, 0, buf.Length);
                    // A read of zero or less ends the loop, so an empty entry yields an empty
                    // array.
                    if (read <= 0)
                        break;
                    res.Write(buf, 0, read);
                }
                if (fClose)
                    stream.Close();
                return res.ToArray();
            }
        }
    }
}
