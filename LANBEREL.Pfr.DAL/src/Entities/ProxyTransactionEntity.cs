/*
 * Transaction whose MIME and zip content come from caller-supplied fill callbacks.
 */
using System;
using System.IO;

namespace LANBEREL.Pfr.DAL.Entities
{
  internal class ProxyTransactionEntity : AbstractTransaction
  {
    public ProxyTransactionEntity(Action<Stream> fillMime, Action<Stream> fillZip)
      : base(fillMime, fillZip)
    {
    }
  }
}
