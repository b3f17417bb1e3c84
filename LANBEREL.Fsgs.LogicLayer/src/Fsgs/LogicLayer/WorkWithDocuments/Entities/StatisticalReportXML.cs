/*
 * Maps a report root element for XmlSerializer and tracks whether the report has been edited. The
 * Year and Period setters remember the first value assigned to them (normally the one set during
 * deserialization) and count how many times they are assigned. HasChanges reports true when either
 * value now differs from its first value, or when the title or sections report changes of their
 * own. The constructor creates empty title and sections objects, so HasChanges can also be
 * evaluated on a newly built report.
 */
using System;
using System.Xml.Serialization;

using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    [Serializable]
    [XmlRoot("report")]
    public class StatisticalReportXML
    {
        private string _year;

        private string _originalYear;

        private int _yearChangesCount;

        private string _period;

        private string _originalPeriod;

        private int _periodChangesCount;

        public StatisticalReportXML() 
        {
            Title = new ReportTitleXML();
            Sections = new ReportSectionsXML();
            // Explicitly resets the counters, which sets the baseline so that the next assignment
            // to each property is recorded as its original value.
            _yearChangesCount = 0;
            _periodChangesCount = 0;
        }

        [XmlAttribute("code")]
        public ulong Code { get; set; }

        [XmlAttribute("form")]
        public uint Form { get; set; }

        [XmlAttribute("shifr")]
        public string Shifr { get; set; }

        [XmlAttribute("year")]
        public string Year
        {
            get
            {
                return _year;
            }
            set
            {
                // Example: deserialization sets "2012", so the original becomes "2012" and the
                // count becomes 1; setting "2013" then counts as a change, and setting "2012"
                // again clears it, because values are compared rather than assignment counts.
                if (_yearChangesCount == 0)
                    _originalYear = value;
                _year = value;
                _yearChangesCount++;

            }
        }

        [XmlAttribute("period")]
        public string Period
        {
            get
            {
                return _period;
            }
            set
            {
                if (_periodChangesCount == 0)
                    _originalPeriod = value;
                _period = value;
                _periodChangesCount++;
            }
        }

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlAttribute("format-version")]
        public string FormatVersion { get; set; }

        [XmlElement("title")]
        public ReportTitleXML Title { get; set; }

        [XmlElement("sections")]
        public ReportSectionsXML Sections { get; set; }


        private bool HasYearChanges 
        {
            get
            {
                // On a report that was never assigned a year, the count guard makes this false.
                return _yearChangesCount > 0 && _originalYear != _year;
            }
        }

        private bool HasPeriodChanges
        {
            get
            {
                return _periodChangesCount > 0 && _originalPeriod != _period;
            }
        }

        /// <summary>
        /// The checks run from left to right and stop at the first true, so Title is asked first
        /// and Sections last.
        /// </summary>
        public bool HasChanges { get { return Title.HasChanges || HasYearChanges || HasPeriodChanges || Sections.HasChanges; } }

    }
}
