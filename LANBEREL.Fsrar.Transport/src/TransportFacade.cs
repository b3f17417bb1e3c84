/*
 * Thin facade that hands a document and its certificates to an injected package factory and wraps
 * the resulting bytes and name in a PackageDTO.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.Transport.Packaging;


namespace LANBEREL.Fsrar.Transport
{
    public class TransportFacade : ITransportFacade
    {
        private IPackageFactory _packageFactory;


        public TransportFacade(IPackageFactory packageFactory)
        {
            _packageFactory = packageFactory;
        }


        public PackageDTO CreateContainer(IDocument document, IEnumerable<X509Certificate2> signCertificates, IEnumerable<X509Certificate2> encryptionСertificates)
        {       
            string conatinerName;
            // Exceptions from the factory, such as those for missing certificates, pass straight
            // through to the caller.
            var package = _packageFactory.CreatePackage(document, signCertificates, encryptionСertificates, out conatinerName);         


            return new PackageDTO { ContainerData = package, ContainerName = conatinerName };
        }
    }
}
