/*
 * One Period element: its type attribute becomes Code, and each Month inside Months becomes a
 * ReportingMonth.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace LANBEREL.Repository.ReportingShedule
{
    [Serializable]
    public class ReportingPeriodShedule : IReportingPeriodShedule
    {
        #region Implementation of IReportingPeriodShedule

        /// <summary>
        /// Builds a new list on every read, and a null Months makes Cast throw
        /// ArgumentNullException.
        /// </summary>
        IEnumerable<IReportingMonth> IReportingPeriodShedule.ReportingMonths
        {
            get { return Months.Cast<IReportingMonth>().ToList(); }
        }

        public ReportingPeriodShedule() { }

        [XmlAttribute("type")]
        public string Code { get; set; }

        [XmlArray("Months"), XmlArrayItem("Month")]
        public ReportingMonth[] Months { get; set; }

        #endregion
    }
}
