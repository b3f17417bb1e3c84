/*
 * XML-serializable month entry: the element text is the month number, and a ForNextYear attribute
 * flags the entry. Setting the text parses it into MonthNum, and Date builds and caches the first
 * day of that month in the current year when first read.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Repository.ReportingShedule
{
    [Serializable]
    public class ReportingMonth : IReportingMonth
    {
        public ReportingMonth()
        {
        }

        private DateTime? _date;

        private int _monthNum;
        private string _monthNumString;
        private bool _isForNextYear;

        [XmlAttribute("ForNextYear")]
        public bool IsForNextYear
        {
            get { return _isForNextYear; }
            set { _isForNextYear = value; }
        }

        [XmlText]
        public string MonthNumString
        {
            get { return _monthNumString; }
            set
            {
                _monthNumString = value;
                // Non-numeric text throws FormatException during deserialization, and setting
                // MonthNum later does not update this string.
                _monthNum = int.Parse(_monthNumString);
            }
        }

        [XmlIgnore]
        public int MonthNum
        {
            get { return _monthNum; }
            set { _monthNum = value; }
        }

        [XmlIgnore]
        public DateTime Date
        {
            get
            {
                // Built once on first read. A MonthNum outside 1 to 12 throws here, and
                // IsForNextYear plays no part.
                if (!_date.HasValue)
                    _date = new DateTime(DateTime.Today.Year, MonthNum, 1);
                return _date.Value;
            }
            set { _date = value; }
        }
    }
}
