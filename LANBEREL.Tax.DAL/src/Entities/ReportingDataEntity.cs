using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Reporting value stored per source and grouped by the group identifier.
    /// </summary>
    public class ReportingDataEntity : BaseEntity, IReportingData
    {
        /// <summary>
        /// ReportingDataroot Source
        /// </summary>
        public short SourceID { get; set; }
        /// <summary>
        /// ReportingDataroot Value
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// ReportingDataroot GroupIdentifier
        /// </summary>
        public string GroupIdentifier { get; set; }
    }
}
