/*
 * History entry recording an action, the date it happened and free-text details.
 */
using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    public class HistoryRecordEntity : BaseEntity, IHistoryRecord
    {
        public DocumentHistoryAction Action { get; set; }
        public DateTime Date { get; set; }
        public string Details { get; set; }
    }
}
