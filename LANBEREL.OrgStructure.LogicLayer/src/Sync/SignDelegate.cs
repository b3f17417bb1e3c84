/*
 * Signing callback that takes a thumbprint and a data stream, returns bytes and passes a public
 * key back through an out parameter.
 */
using System.IO;

namespace LANBEREL.OrgStructure.LogicLayer.Sync
{
	public delegate byte[] SignDelegate(string thumbprint, Stream data, out byte[] pPublicKey);
}
