/*
 * Declares a factory delegate that turns a named stream and a certificate into a SignatureFile.
 */
using LANBEREL.Tax.Transport.Packages;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Tax.Transport
{
    public delegate SignatureFile SignatureFileCreateDelegate(string name, Stream data, X509Certificate2 cert);
}
