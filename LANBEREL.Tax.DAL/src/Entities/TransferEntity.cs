/*
 * Transfer with a no-op fill action whose content always counts as changed.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    public class TransferEntity : AbstractTransfer
    {
        public TransferEntity() : base(a => {})
        {
        }

        public override bool IsContentChanged => true;
    }
}
