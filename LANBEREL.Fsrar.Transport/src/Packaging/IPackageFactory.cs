/*
 * Contract for building signed, zipped and encrypted package bytes from a document, with the
 * package's file name returned through packageName.
 */
using LANBEREL.Fsrar.DAL.Entities;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;


namespace LANBEREL.Fsrar.Transport.Packaging
{
    public interface IPackageFactory
    {
        byte[] CreatePackage(IDocument document, IEnumerable<X509Certificate2> signCertificates, IEnumerable<X509Certificate2> encryptionСertificates, out string packageName);        
    }
}
