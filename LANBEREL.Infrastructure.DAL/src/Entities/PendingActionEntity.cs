/*
 * Stored pending action: a PendingActionType plus its parameters kept as one string.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class PendingActionEntity : BaseEntity, IPendingAction
    {
        public PendingActionType Type { get; set; }
        public string Params { get; set; }

    }
}
