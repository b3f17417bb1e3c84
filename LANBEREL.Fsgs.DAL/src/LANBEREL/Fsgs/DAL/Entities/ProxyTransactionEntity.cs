/*
 * A transaction whose MIME and zip content come from the two filler callbacks handed to the base.
 */
using System;
using System.IO;
using TORDALOR.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    internal class ProxyTransactionEntity : AbstractTransaction
    {
        public ProxyTransactionEntity(Action<Stream> fillMime, Action<Stream> fillZip)
            : base(fillMime, fillZip)
        {
            
        }
    }
}
