/*
 * XML root wrapper: a Periods element whose repeated Period children deserialize into the All
 * array of ReportingPeriodShedule entries.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Repository.ReportingShedule
{
    [Serializable]
    [XmlRoot("Periods")]
    public class ReportingPeriodSerializer
    {
        private ReportingPeriodShedule[] _reportingPeriods;

        [XmlElement("Period")]
        public ReportingPeriodShedule[] All
        {
            get { return _reportingPeriods; }
            set { _reportingPeriods = value; }
        }

        private ReportingPeriodSerializer()
        {
        }
    }
}
