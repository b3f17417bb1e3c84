/*
 * Transaction created in code: it gets a fresh identifier and no-op content fillers, and always
 * reports its MIME and zip content as changed.
 */
using System;
using System.IO;

namespace LANBEREL.Pfr.DAL.Entities
{
  internal class TransactionEntity : AbstractTransaction
  {
    public TransactionEntity()
      : base(fillMimeContentAction: (Stream a) => { },
              fillZipContentAction: (Stream a) => { })
    {
      Identifier = Guid.NewGuid();
    }

    public override bool IsMimeContentChanged
    {
      get { return true; }
    }

    public override bool IsZipContentChanged
    {
      get { return true; }
    }
  }
}
