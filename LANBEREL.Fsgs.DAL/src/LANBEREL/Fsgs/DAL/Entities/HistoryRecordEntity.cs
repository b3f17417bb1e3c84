/*
 * Holds one history entry of an exchange: the action taken, when it happened and free-text
 * details, all freely settable.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using TORDALOR.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Entities
{
    public class HistoryRecordEntity : BaseEntity, IHistoryRecord
    {
        public HistoryRecordEntity() : base()
        {
            
        }

        public DocumentHistoryAction Action { get; set; }

        public DateTime Date { get; set; }

        public string Details { get; set; }
    }
}
