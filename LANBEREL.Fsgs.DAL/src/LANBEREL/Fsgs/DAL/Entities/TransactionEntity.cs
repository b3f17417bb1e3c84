/*
 * Transaction whose two fill actions do nothing, and which reports its MIME and zip content as
 * changed at all times.
 */
using LANBEREL.Utility.Common;

namespace LANBEREL.Fsgs.DAL.Entities
{
    internal class TransactionEntity : AbstractTransaction
    {
        public TransactionEntity() : base(a => { }, a => { })
        {
        }

        public override bool IsMimeContentChanged
        {
            get
            {
                // This holds whether or not the proxy has loaded content.
                return true;
            }
        }

        public override bool ISZipContentChanged
        {
            get
            {
                return true;
            }
        }
    }
}
