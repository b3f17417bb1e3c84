/*
 * Struct of document query options: text and identifier filters, a creation-date range, the report
 * fields FormCode, Year and Period, SkipCount and TakeCount paging, and creation-date ordering.
 * Every member defaults to null. Period is a short, so a PeriodType value needs an explicit cast,
 * for example (short)PeriodType.SecondQuart gives 6.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Talrefen.DAL.QueryObjects
{
    public struct TalrefenDocumentQueryParam
    {
        public string FileName { get; set; }
        public IEnumerable<string> RelatedConnectionsIdentifiers { get; set; }
        public bool? Viewed { get; set; }
        public bool? IsDirty { get; set; }
        public int? SkipCount { get; set; }
        public int? TakeCount { get; set; }
        public OrderBy? OrderByCreationDate { get; set; }
        public bool? ReturnEmpty { get; set; }
        public DateTime? CreatedAfter { get; set; }
        public DateTime? CreatedBefore { get; set; }
        public string Description { get; set; }
        public string Identifier { get; set; }
        public string FormCode { get; set; }
        public int? Year { get; set; }
        public short? Period { get; set; }
    }
}
