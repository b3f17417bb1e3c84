using System.IO;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;

namespace LANBEREL.Edo.Repository.PackageBuilder {
    /// <summary>
    /// Short forms of adding files and signatures to a new package.
    /// </summary>
    public static class NewPackageBuilderExtensions {
        /// <summary>
        /// Adds zipped data; it is encrypted to the given certificates, and left unencrypted when
        /// there are none.
        /// </summary>
        public static Tuple<IPackageFile, IPackageDocumentInfo> AddFile(this INewPackageBuilder builder, Stream data,
            X509Certificate2[] crypthCertificates = null) {
            var certificates = crypthCertificates ?? new X509Certificate2[0];
            return builder.AddFile(data, true, certificates.Length > 0, certificates);
        }

        /// <summary>
        /// Adds data with the given transforms and no encryption recipients.
        /// </summary>
        public static Tuple<IPackageFile, IPackageDocumentInfo> AddFile(this INewPackageBuilder builder, byte[] data, bool zip, bool crypt) {
            return builder.AddFile(data, zip, crypt, new X509Certificate2[0]);
        }

        /// <summary>
        /// Adds the abonent's existing signature of a package document.
        /// </summary>
        public static Tuple<ISignatureFile, IPackageSignatureInfo> AddSignature(this INewPackageBuilder builder,
            IPackageDocumentInfo ownerXml, Stream signData) {
            return builder.AddSignature(ownerXml, signData, SignerRole.Abonent);
        }
    }
}
