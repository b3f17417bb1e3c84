/*
 * Describes the row shape that LINQ to SQL materializes from the dbo.GetReportingInformation
 * function; with no Table attribute it maps no table, and each result column is matched to the
 * property of the same name.
 */
namespace LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// Row of the dbo.GetReportingInformation function: a document or exchange with its company.
    /// </summary>
    public class GetReportingInformationResult
    {
        [Column]
        public string Identifier { get; set; }

        [Column]
        public string CompanyIdentifier { get; set; }

        [Column]
        public string CompanyName { get; set; }

        /// <summary>
        /// CompFlag, ModuleType and CheckState are non-nullable, so every row the function returns
        /// must supply them; a NULL there fails materialization.
        /// </summary>
        [Column]
        public long CompFlag { get; set; }

        [Column]
        public int ModuleType { get; set; }

        /// <summary>
        /// This and the other nullable properties accept NULL, so one result type can carry rows
        /// that have no value in these columns.
        /// </summary>
        [Column]
        public int? Type { get; set; }

        [Column]
        public int? Status { get; set; }

        [Column]
        public int CheckState { get; set; }

        [Column]
        public DateTime? CreationDate { get; set; }

        [Column]
        public string FileName { get; set; }

        [Column]
        public string Description { get; set; }

        [Column]
        public string Theme { get; set; }

        [Column]
        public string Knd { get; set; }

        [Column]
        public string Version { get; set; }

        [Column]
        public int? CorrectionNumber { get; set; }

        /// <summary>
        /// Both flags are nullable, so a row may set neither of them.
        /// </summary>
        [Column]
        public bool? IsDocument { get; set; }

        [Column]
        public bool? IsExchange { get; set; }

        [Column]
        public bool? IsIncoming { get; set; }

        [Column]
        public bool? Viewed { get; set; }

        [Column]
        public string RegionCode { get; set; }

        [Column]
        public string DepartmentCode { get; set; }

        /// <summary>
        /// Year and PeriodCode come back as text, not numbers.
        /// </summary>
        [Column]
        public string Year { get; set; }

        [Column]
        public string PeriodCode { get; set; }

        [Column]
        public int? Category { get; set; }

        [Column]
        public string Comment { get; set; }

        [Column]
        public string Route { get; set; }

        [Column]
        public string UserLogin { get; set; }
    }
}
