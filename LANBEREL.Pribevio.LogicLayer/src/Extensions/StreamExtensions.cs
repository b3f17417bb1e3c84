/*
 * Decrypts a CMS enveloped stream into a new in-memory stream. The recipients read from the input
 * and the caller's priority certificates go to CryptoHelper.DecryptWithPriority. Each time it
 * calls back with a certificate, the callback decodes the whole input and decrypts it with that
 * single certificate.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Crypto;
using LANBEREL.Utility.Streams;
using System.Linq;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pribevio.LogicLayer.Extensions
{
    public static class StreamExtensions
    {
        public static Stream GetDecryptStream(this Stream encryptStream, 
            X509Certificate2Collection priorityCertificates)
        {
            var issuers = CMS.GetRecipients(encryptStream);
            Stream decryptStream = new MemoryStream();
            CryptoHelper.DecryptWithPriority(issuers, (cert) =>
            {
                // Emptying the output and rewinding the input first means a repeated call, with
                // another certificate, starts from clean output and reads the input from its
                // beginning.
                decryptStream.SetLength(0);
                encryptStream.Seek(0, SeekOrigin.Begin);

                var envelopedCms = new System.Security.Cryptography.Pkcs.EnvelopedCms();
                envelopedCms.Decode(StreamHelper.ReadAllBytesFromStream(encryptStream, false));
                envelopedCms.Decrypt(new X509Certificate2Collection(cert));
                decryptStream.Write(envelopedCms.ContentInfo.Content,0, envelopedCms.ContentInfo.Content.Length);

                // Both streams are left at position 0, so the returned plaintext reads from its
                // start and the input can be read again.
                decryptStream.Seek(0, SeekOrigin.Begin);
                encryptStream.Seek(0, SeekOrigin.Begin);
            }, priorityCertificates.OfType<X509Certificate2>());

            return decryptStream;
        }
    }
}
