/*
 * Covers two ways of saving a document. UpdaterAttach_ECOSBOR writes an attachment into an ECOSBOR
 * report and returns new bytes; the test reloads them to check that the root, the existing
 * ORG_INFO children and the rows survive. The XML view model refuses to save text that no longer
 * parses: it raises its error dialog, leaves the callback uncalled and keeps the dialog open.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;
using LANBEREL.Talrefen.Module.Views;
using LANBEREL.FormInfrastructure;
using Moq;
using Xunit;

namespace LANBEREL.Talrefen.Tests
{
    /// <summary>
    /// Saving a document: the attachment written into an ECOSBOR report, and report XML edited by
    /// hand.
    /// </summary>
    public class TalrefenReportJobsTests
    {
        [Fact]
        public void AnEcosborReport_TakesItsAttachmentIntoOrgInfo_AndKeepsTheRestOfTheReport()
        {
            var content = Encoding.GetEncoding(1251).GetBytes(
                "<?xml version=\"1.0\" encoding=\"windows-1251\"?><DATA_PACKET_NI><ORG_INFO><INN>7701234567</INN></ORG_INFO><ROWS><ROW>1</ROW></ROWS></DATA_PACKET_NI>");
            // The attachment's content is a stream of the three bytes 1, 2 and 3.
            var attachment = Mock.Of<IAttachment>(a => a.Content == new MemoryStream(new byte[] { 1, 2, 3 }));
            var uow = new Mock<ITalrefenUoWService> { DefaultValue = DefaultValue.Mock }.Object;

            var updated = new UpdaterAttach_ECOSBOR(uow).UpdateDocument(content, new List<IAttachment> { attachment });

            var root = XDocument.Load(new MemoryStream(updated)).Root;
            Assert.Equal("DATA_PACKET_NI", root.Name.LocalName);
            Assert.Equal("7701234567", root.Element("ORG_INFO").Element("INN").Value);
            // Base64 of the bytes 1, 2, 3 is "AQID", so the attachment lands in ORG_INFO as an
            // ATTACH element beside INN.
            Assert.Equal("AQID", root.Element("ORG_INFO").Element("ATTACH").Value);
            Assert.Equal("1", root.Element("ROWS").Element("ROW").Value);
        }

        [Fact]
        public void ReportXmlThatIsNoLongerWellFormed_IsReportedOnSave_AndNeitherSavedNorClosed()
        {
            var content = Encoding.GetEncoding(1251).GetBytes("<?xml version=\"1.0\" encoding=\"windows-1251\"?><Отчет Год=\"2023\"/>");
            byte[] saved = null;
            object shown = null;
            var view = new TalrefenXmlDocumentViewModel(new Mock<IPdfService>().Object);
            // The dialog's context is captured to prove that the error was shown.
            view.ErrorDialog.Raised += (s, e) => shown = e.Context;
            view.Configure(content, ViewMode.Edit, b => saved = b);

            // The closing tag is missing, so the text is no longer well-formed XML.
            view.XmlReport = "<Отчет Год=\"2024\">";
            view.Commands["Save"].Execute(null);

            Assert.NotNull(shown);
            Assert.Null(saved);
            Assert.False(view.CanCloseDialog);
        }
    }
}
