/*
 * Creates plain package files and signature files. Each variant comes in a stream form and a
 * byte-array form.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.Services.PackageFileServices {
    public interface IPackageFileCreateService {
        IPackageFile CreatePackageFile(string name, Stream container);
        IPackageFile CreatePackageFile(string name, byte[] container);
        /// <summary>
        /// Overloads that take a certificate receive unsigned content, while the others receive
        /// content that is already signed. Both kinds tie the signature to an owner file.
        /// </summary>
        ISignatureFile CreateSignatureFile(string name, Stream content, 
            X509Certificate2 cert, IPackageFile owner);
        ISignatureFile CreateSignatureFile(string name, byte[] content, 
            X509Certificate2 cert, IPackageFile owner);
        ISignatureFile CreateSignatureFile(string name, Stream signedContent, IPackageFile owner);
        ISignatureFile CreateSignatureFile(string name, byte[] signedContent, IPackageFile owner);
    }
}
