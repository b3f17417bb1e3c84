/*
 * History record entity holding an action, the date it happened and free-text details, built on
 * BaseEntity and exposed through IPfrHistoryRecord.
 */
using System;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
	class PfrHistoryRecordEntity : BaseEntity, IPfrHistoryRecord
	{
		public PfrHistoryRecordEntity()
		{
		}

		public DocumentExchangeHistoryAction Action { get; set; }
		public DateTime Date { get; set; }
		public String Details { get; set; }
	}
}
