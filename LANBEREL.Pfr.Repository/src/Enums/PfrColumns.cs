/*
 * Column identifiers whose StringValue attributes give each column's text key. Numbering starts at
 * 1, so default(PfrColumns), which is 0, matches no member.
 */
using System.Xml.Serialization;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.Repository.Enums
{
    public enum PfrColumns
    {
        /// <summary>
        /// Member values run consecutively from 1 to 14 in declaration order.
        /// </summary>
        [StringValue("Department")]
        Department = 1,

        [StringValue("RouteRegNumber")]
        RouteRegNumber = 2,

        [StringValue("Region")]
        Region = 3,

        [StringValue("DocName")]
        DocName = 4,

        [StringValue("ReportingPeriod")]
        ReportingPeriod = 5,

        [StringValue("ReportingYear")]
        ReportingYear = 6,

        [StringValue("Date")]
        Date = 7,

        [StringValue("State")]
        State = 8,

        [StringValue("State")]
        UserLogin = 9,

        [StringValue("TransactionType")]
        TransactionType = 10,

        [StringValue("TransactionState")]
        TransactionState = 11,

        [StringValue("TransactionDate")]
        TransactionDate = 12,

        [StringValue("FileName")]
        FileName = 13,

        [StringValue("FileName")]
        TransactionSender = 14,
    }
}
