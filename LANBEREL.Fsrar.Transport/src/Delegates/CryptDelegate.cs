/*
 * Signature of a callback that encrypts inputContent for the given certificates into outContent.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;

namespace LANBEREL.Fsrar.Transport.Delegates
{
    public delegate void CryptDelegate(IEnumerable<X509Certificate2> encryptionСertificates, Stream inputContent, Stream outContent);
}
