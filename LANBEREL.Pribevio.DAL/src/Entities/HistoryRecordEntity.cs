/*
 * One history entry for a document: which DocumentHistoryAction happened, when it happened, and
 * free-text details.
 */
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using System;

namespace LANBEREL.Pribevio.DAL.Entities
{
    public class HistoryRecordEntity : BaseEntity, IHistoryRecord
    {
        public DocumentHistoryAction Action { get; set; }
        public DateTime Date { get; set; }
        public string Details { get; set; }
    }
}
