/*
 * Signs a stream with the certificate found by thumbprint, also returning its public key.
 */
using System.IO;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    public delegate byte[] SignDelegate(string thumbprint, Stream data, out byte[] pPublicKey);
}
