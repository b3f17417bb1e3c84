/*
 * Entry point contract that turns a document plus signing and encryption certificates into a named
 * container ready to send.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Fsrar.DAL.Entities;
using System.Collections.Generic;


namespace LANBEREL.Fsrar.Transport
{
    public interface ITransportFacade
    {
        PackageDTO CreateContainer(IDocument document, IEnumerable<X509Certificate2> signCertificates, IEnumerable<X509Certificate2> encryptionСertificates);
    }
}
