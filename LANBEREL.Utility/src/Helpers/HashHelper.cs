using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace LANBEREL.Utility.Helpers
{
    public static class HashHelper
    {
        /// <summary>
        /// MD5 of the contents of all files of the folder and its subfolders, taken in order of their
        /// relative paths, as upper-case hex digits.
        /// </summary>
        public static string GetMd5ForFolder(string path)
        {
            var files = Directory.GetFiles(path, "*", SearchOption.AllDirectories)
                .OrderBy(f => f.Substring(path.Length), StringComparer.Ordinal);
            using (var md5 = MD5.Create())
            {
                var buffer = new byte[81920];
                foreach (var file in files)
                {
                    using (var stream = File.OpenRead(file))
                    {
                        int read;
                        while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                            md5.TransformBlock(buffer, 0, read, null, 0);
                    }
                }
                md5.TransformFinalBlock(new byte[0], 0, 0);
                return BitConverter.ToString(md5.Hash).Replace("-", string.Empty);
            }
        }
    }
}
