/*
 * Wraps a document in three layers. Its content is signed into a single zip entry named after the
 * document, the zip is written to a temporary file, and that file is encrypted into memory and
 * returned as bytes. Signing and encryption run through two delegates, which are either supplied
 * by the caller or bound to CMS by default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using ICSharpCode.SharpZipLib.Zip;
using TORDALOR.Crypto;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.Transport.Delegates;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.Fsrar.Transport.Packaging
{
    public class PackageFactory : IPackageFactory
    {
        private SignDelegate _signFunc;

        private CryptDelegate _cryptFunc;

        /// <summary>
        /// Lets callers replace both crypto steps, for example with stubs; neither delegate is
        /// checked for null here.
        /// </summary>
        public PackageFactory(SignDelegate signFunc, CryptDelegate cryptFunc)
        {
            _signFunc = signFunc;

            _cryptFunc = cryptFunc;                        
        }


        public PackageFactory() 
        {
            _signFunc = new SignDelegate((IEnumerable<X509Certificate2> signCertificates, Stream inputSignedContent, Stream outSignatureContent) =>
                {                    
                    CMS.Sign(new X509Certificate2Collection(signCertificates.ToArray()), inputSignedContent, outSignatureContent, false, X509IncludeOption.EndCertOnly, null);                    
                });

            _cryptFunc = new CryptDelegate((IEnumerable<X509Certificate2> encryptionСertificates, Stream inputContent, Stream outContent) =>
                {
                    CMS.Encrypt(new X509Certificate2Collection(encryptionСertificates.ToArray()), inputContent, outContent, null);                     
                });

        }

        public byte[] CreatePackage(IDocument document, IEnumerable<X509Certificate2> signCertificates, IEnumerable<X509Certificate2> encryptionСertificates, out string packageName)
        {
            // Both certificate checks run before the temporary file is created, so a rejected call
            // leaves nothing on disk.
            if(signCertificates.IsNull() || signCertificates.Count() == 0)
            {
                throw new Exception("Не указаны сертификаты подписи.");
            }

            if (encryptionСertificates.IsNull() || encryptionСertificates.Count() == 0)
            {
                throw new Exception("Не указаны сертификаты шифрования.");
            }


            var tempFileName = Path.GetTempFileName();

            
            try
            {
                using (var tempStream = File.OpenWrite(tempFileName))
                {
                    using (var zipStream = new ZipOutputStream(tempStream))
                    {
                        // Zip64 extensions are turned off, so the archive uses only classic zip
                        // headers.
                        zipStream.UseZip64 = UseZip64.Off;

                        zipStream.PutNextEntry(new ZipEntry(string.Format("{0}.sig", document.FileName)));

                        // Rewinds the caller's stream so the whole content is signed even if it
                        // was read earlier; the stream must therefore be seekable.
                        document.Content.Position = 0;                        

                        _signFunc(signCertificates, document.Content, zipStream);

                        // Closing writes the archive's central directory before the file is
                        // reopened for reading; without it the encrypted zip would be incomplete.
                        zipStream.Close();
                    }                    
                }               

                using (var tempStream = File.OpenRead(tempFileName))
                {
                    using (var packageStream = new MemoryStream())
                    {
                        tempStream.Position = 0;

                        // The whole zip file is encrypted, not the raw signature, so the package
                        // is an encrypted zip holding the signature.
                        _cryptFunc(encryptionСertificates, tempStream, packageStream);

                        // The name lists the layers in the order they were applied: signature,
                        // zip, encryption.
                        packageName = "{0}.sig.zip.enc".SetParams(document.FileName);

                                                                            
                        packageStream.Position = 0;

                        return packageStream.ReadAllBytes();
                    }
                }                               
            }
            finally 
            {
                // Runs on success and on failure, so the temporary file is removed even if signing
                // or encryption throws.
                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }

            }          
            
        }
     

       
    }
}
