/*
 * Signature of a callback that signs inputSignedContent with the given certificates and writes the
 * signature to outSignatureContent.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;

namespace LANBEREL.Fsrar.Transport.Delegates
{
    public delegate void SignDelegate(IEnumerable<X509Certificate2> signCertificates, Stream inputSignedContent, Stream outSignatureContent);
}
