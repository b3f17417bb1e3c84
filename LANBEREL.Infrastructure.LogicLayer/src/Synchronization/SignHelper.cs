/*
 * Signing callback: a thumbprint and a stream go in, signature bytes and a public key come out.
 */
using System.IO;

namespace LANBEREL.Infrastructure.LogicLayer.Synchronization
{
	public delegate byte[] SignDelegate(string thumbprint, Stream data, out byte[] pPublicKey);
}
