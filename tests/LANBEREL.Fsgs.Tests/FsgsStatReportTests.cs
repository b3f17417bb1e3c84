using System.Xml.Serialization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.StatisticalReport;
using Xunit;

namespace LANBEREL.Fsgs.Tests
{
    public class FsgsStatReportTests
    {
        /// <summary>
        /// Title items, sections, rows and cells assigned through the report's indexers under codes
        /// it lacks are kept and saved; a section copied with rows whose cells were never assigned
        /// still answers whether the report changed.
        /// </summary>
        [Fact]
        public void Report_KeepsWhatIsAssignedThroughItsIndexers_InTheSavedXml()
        {
            var report = new StatReportImplementation(new StatisticalReportXML());
            report.Sections.AddReportSection(1);
            report.Sections[1].Rows.AddRow(1);
            report.Title["okpo"] = new ReportTitleItem(new ReportTitleItemXML { Name = "okpo", Value = "12345678" });
            report.Sections[1].Rows[1].Cells["4"] = new ReportCell(new ReportColXML { Code = "4", Value = "7" });
            report.Sections[1].Rows[2] = new ReportRow(new ReportRowXML { Code = 2, Cells = new[] { new ReportColXML { Code = "3", Value = "5" } } });
            report.Sections[2] = new ReportSection(new ReportSectionXML { Code = 2 });
            report.Sections.AddReportSection(3, report.Sections[1].Rows);

            Assert.True(report.HasChanges);
            var saved = new StatReportImplementation((StatisticalReportXML)new XmlSerializer(typeof(StatisticalReportXML)).Deserialize(report.SaveToXml().CreateReader()));
            Assert.Equal("12345678", saved.Title["okpo"].Value);
            Assert.Equal("7", saved.Sections[1].Rows[1].Cells["4"].Value);
            Assert.Equal("5", saved.Sections[1].Rows[2].Cells["3"].Value);
            Assert.NotNull(saved.Sections[2]);
        }
    }
}
