/*
 * Declares three delegate types that let callers plug in behaviour: parsing a message into MIME
 * from a MIME stream and a zip stream, decrypting a package file with a certificate, and finding
 * certificates by store, thumbprint and role.
 */
namespace LANBEREL.Tax.Transport
{
    using System.Collections.Generic;
    using System.IO;
    using System.Security.Cryptography.X509Certificates;
    using TORDALOR.Net.MIME;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.Transport.Packages;

    public delegate TORDALOR.Net.MIME.Mime ParseMimeDelegate(LANBEREL.Tax.DAL.Entities.IMessage message, Stream mimeStream, Stream zipStream);
    public delegate PackageFile DecryptPackageFileDelegate(PackageFile targetPackageFile, X509Certificate2 certificate);
    /// <summary>
    /// Делегат получения сертификатов
    /// </summary>
    /// <param name="store"></param>
    /// <param name="thumbprint"></param>
    /// <param name="role"></param>
    /// <returns></returns>
    public delegate IEnumerable<X509Certificate2> CertificateSearchDelegate(string store, string thumbprint, string role);
}
