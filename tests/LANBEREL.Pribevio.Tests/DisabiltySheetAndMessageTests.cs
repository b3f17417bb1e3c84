/*
 * Exercises the sheet service and the message service directly, building each with every
 * dependency set to null. On import, a file that mixes old and new sheet formats is converted with
 * the user's consent, and refusal stops the import. The file also checks that an export fails
 * without writing a file when a sheet has no content, and that requesting and sending both stop
 * when no company certificate is set. For messages, the approval answer is a copy of the request,
 * and a message of an unknown type is reported rather than stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities.DisabiltySheet;
using LANBEREL.Pribevio.DocumentObjectModel.Sedo;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Work;
using LANBEREL.Repository.ProgressReport;
using Moq;
using Xunit;
using Eln1 = LANBEREL.Pribevio.DocumentObjectMode.ELN;
using Eln2 = LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// Sick-leave sheets (import, export, request, send) and social fund messages, run through the
    /// logic layer's services and workers that the module's activities call.
    /// </summary>
    public class DisabiltySheetAndMessageTests
    {
        /// <summary>
        /// Every constructor dependency is null, so only service paths that never touch them can
        /// run here.
        /// </summary>
        private static DisabiltySheetService SheetService()
        {
            return new DisabiltySheetService(null, null, null, null, null, null, null, null, null, null, null, null);
        }

        private static ProactiveService MessageService()
        {
            return new ProactiveService(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// The XML declaration is omitted so that several serialized rows can be joined inside one
        /// file element, as an import file would hold them.
        /// </summary>
        private static string Xml<T>(T value)
        {
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The old format stores flags as integers (1 and 0) and the carer as one full-name string.
        /// The conversion has to turn both into the new format's fields.
        /// </summary>
        private static Eln1.ROW OldSheet(string number)
        {
            return new Eln1.ROW
            {
                LN_CODE = number, SURNAME = "Иванов", NAME = "Иван", SNILS = "12345678901", LN_STATE = "030",
                DUPLICATE_FLAG = 1, PRIMARY_FLAG = 0, EMPL_FLAG = 1, LN_DATE = new DateTime(2021, 3, 1),
                SERV1_AGE = 5, SERV1_FIO = "Иванова Мария Ивановна",
                TREAT_PERIODS = new[] { new Eln1.ROWTREAT_FULL_PERIOD { TREAT_PERIOD = new Eln1.ROWTREAT_PERIOD { TREAT_DT1 = new DateTime(2021, 3, 1), TREAT_DT2 = new DateTime(2021, 3, 10) } } }
            };
        }

        [Fact]
        public void ImportReadsBothSheetFormatsAndConvertsTheOldOne()
        {
            var file = "<file>" + Xml(OldSheet("900000000001")) + Xml(new Eln2.ResponseRow { lnCode = "900000000002", lnState = "010" }) + "</file>";
            string asked = null;

            // The callback receives the question asked before the old sheet is converted.
            // Returning true accepts, and the question is captured so the test can check that it
            // was asked.
            var sheets = SheetService().CreateSheets(new MemoryStream(Encoding.UTF8.GetBytes(file)), q => { asked = q; return true; }).ToList();

            Assert.NotNull(asked);
            // Both sheets come back in file order. The old one is converted, and the new one is
            // taken as it is.
            Assert.Equal(new[] { "900000000001", "900000000002" }, sheets.Select(s => s.lnCode));
            var converted = sheets[0];
            Assert.True(converted.duplicateFlag);
            Assert.False(converted.primaryFlag);
            // EMPL_FLAG set to 1 becomes true, and the Specified flag is set as well, so the value
            // is serialized.
            Assert.True(converted.emplFlag && converted.emplFlagSpecified);
            // From the full name "Иванова Мария Ивановна", the converted carer gets "Мария" as the
            // first name.
            Assert.Equal("Мария", Assert.Single(converted.servData).name);
            Assert.Equal(new DateTime(2021, 3, 10), Assert.Single(converted.treatPeriods).treatPeriod.treatDt2);
        }

        [Fact]
        public void ImportOfOldSheetsStopsWhenTheUserRefusesConversion()
        {
            var file = "<file>" + Xml(OldSheet("900000000001")) + "</file>";

            // If the user answers false, the import throws instead of skipping the old sheet.
            Assert.Throws<Exception>(() => SheetService().CreateSheets(new MemoryStream(Encoding.UTF8.GetBytes(file)), q => false));
        }

        [Fact]
        public void ExportOfASheetWithoutContentWritesNothing()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            // The sheet has a version and a number but no content. The exporter fails with this
            // message, and the check below shows that no file was created at the path.
            var error = Assert.Throws<Exception>(() => new DisabiltySheet_1_00_Exporter().Export(path,
                new[] { new DisabiltySheetEntity { Version = "1.00", Number = "1" } }, new Mock<IProgressReport>().Object));

            Assert.Equal("Не удалось получить содержимое файла.", error.Message);
            Assert.False(File.Exists(path));
        }

        /// <summary>
        /// Moq's default loose mode returns null for the company's unset members, so no certificate
        /// is set.
        /// </summary>
        private static IConnection ConnectionWithoutCertificate()
        {
            var company = new Mock<ICompany>();
            var connection = new Mock<IConnection>();
            connection.SetupGet(c => c.Company).Returns(company.Object);
            return connection.Object;
        }

        [Fact]
        public void RequestAndSendNeedTheCompanyCertificateBeforeAnythingGoesToTheFund()
        {
            var connection = ConnectionWithoutCertificate();
            var sheet = new DisabiltySheetEntity { Version = "2.00", Number = "1", Connection = connection };
            var progress = new Mock<IProgressReport>();

            // Both the request and the send throw before any call to the fund, with the same
            // message. That happens even though the fund clients given to the service are null.
            var request = Assert.Throws<Exception>(() => SheetService().GetDisabiltySheetFromPribevio("1", "123-456-789 01", connection, progress.Object));
            var send = Assert.Throws<Exception>(() => SheetService().SendDisabiltySheetsToPribevio(new[] { sheet }, progress.Object));

            Assert.Equal("Не задан сертификат", request.Message);
            Assert.Equal("Не задан сертификат", send.Message);
        }

        [Fact]
        public void ApprovalAnswerCopiesTheRequestAndOpensItsBlocksForEditing()
        {
            // The request's benefit item carries a sheet code and 730 base calculation days, and
            // the approval answer must bring both back.
            var request = new confirmationRequest
            {
                socialAssistNum = "42",
                recalculation = true,
                Item = new Benefit1ApproveType
                {
                    elnInfo = new Benefit1ApproveTypeElnInfo { code = new Benefit1ApproveTypeElnInfoCode { Value = "900000000001" } },
                    calculationData = new Benefit1ApproveTypeCalculationData { baseCalcDays = 730 }
                }
            };

            var approve = MessageService().FillApproveSocialAssist(request);

            Assert.Equal("42", approve.socialAssistNum);
            Assert.True(approve.recalculation);
            var benefit = Assert.IsType<Benefit1ApproveType>(approve.Item);
            // The item is a copy of the request's item, not the same object, so editing the answer
            // leaves the request unchanged.
            Assert.NotSame(request.Item, benefit);
            Assert.Equal(730, benefit.calculationData.baseCalcDays);
            Assert.Equal("900000000001", benefit.elnInfo.code.Value);
        }

        [Fact]
        public void MessageOfUnknownTypeIsReportedAndNotStored()
        {
            var progress = new Mock<IProgressReport>();

            // Type 999 is unknown, so the service reports an error through the progress report
            // instead of throwing.
            MessageService().CreateProactiveDocument(ConnectionWithoutCertificate(), new SedoMessage { messageType = "999", uuid = Guid.NewGuid().ToString() }, false, progress.Object);

            progress.Verify(p => p.ReportError("Тип 999 не поддерживается"), Times.Once());
        }
    }
}
