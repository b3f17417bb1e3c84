/*
 * Exercises three fund-exchange paths with the store's facade and unit-of-work service mocked. The
 * sick-leave sheet import activity fills a stored sheet from the fund's full answer. The proactive
 * service turns an incoming fund message that carries a fault into a failed-receive exchange. The
 * activity-code answer importer hands on its inner request. The first two tests share the mocked
 * facade, whose repositories come back as mocks on demand, so each test configures them through
 * Mock.Get.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities.DisabiltySheet;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Work;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.IO;
using Microsoft.Practices.Prism.Logging;
using Moq;
using Xunit;
using Eln2 = LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using Sedo = LANBEREL.Pribevio.DocumentObjectModel.Sedo;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// A sick-leave file imported over a stored sheet, and a fund message answering a request this
    /// program does not hold; the store stays behind its interfaces.
    /// </summary>
    public class SedoAndSheetImportTests
    {
        /// <summary>
        /// DefaultValue.Mock makes every repository reached through Repositories a mock too. xUnit
        /// builds a new class instance for each test, so setups on these fields never carry over
        /// between tests.
        /// </summary>
        private readonly Mock<IPribevioDalFacade> _dal = new Mock<IPribevioDalFacade> { DefaultValue = DefaultValue.Mock };
        private readonly Mock<IPribevioUoWService> _uow = new Mock<IPribevioUoWService> { DefaultValue = DefaultValue.Mock };
        private readonly IConnection _connection = Mock.Of<IConnection>(c => c.RegNumber == "7701000001");

        [Fact]
        public void SheetImport_OfAStoredSheetWhoseRowHoldsOnlyItsNumber_RefreshesTheSheetFromTheFund()
        {
            // The stored sheet has no issue date or worker name, so the assertions below pass only
            // if the import fills them in.
            var stored = new DisabiltySheetEntity { Version = "2.00", Number = "900000000001", WorkerSnils = "12345678901", Connection = _connection };
            Mock.Get(_dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.IsAny<PribevioConnectionQueryParam>())).Returns(new[] { _connection });
            Mock.Get(_dal.Object.Repositories.DisabiltySheetRepository).Setup(r => r.Query(It.IsAny<DisabiltySheetQueryParam>())).Returns(new[] { stored });
            var sheets = new Mock<IDisabiltySheetService>();
            // The parsed file yields one row holding just the sheet number and the employer
            // registration number, which equals the connection's RegNumber.
            sheets.Setup(s => s.CreateSheets(It.IsAny<Stream>(), It.IsAny<Func<string, bool>>()))
                .Returns(new List<Eln2.ResponseRow> { new Eln2.ResponseRow { lnCode = "900000000001", emplRegNo = "7701000001" } });
            // This setup answers only for the stored sheet's SNILS and connection; any other
            // arguments get null from this mock. The refresh therefore has to take the SNILS from
            // the stored sheet, since the parsed row carries none.
            sheets.Setup(s => s.GetDisabiltySheetFromPribevio("900000000001", "12345678901", _connection, It.IsAny<IProgressReport>()))
                .Returns(new Eln2.ResponseRow { lnCode = "900000000001", snils = "12345678901", surname = "Петров", name = "Пётр", lnState = "030", lnDate = new DateTime(2024, 2, 1) });
            var files = new Mock<IFileService>();
            // The stream's content is never read for its data, because CreateSheets is mocked; it
            // only has to open.
            files.Setup(f => f.OpenFile("sheets.xml", false)).Returns(new MemoryStream());

            new ImportDisabiltySheetActivity(_dal.Object, _uow.Object, files.Object, new Mock<ILoggerFacade>().Object, new[] { "sheets.xml" }, sheets.Object, c => null, q => true)
                .Run(new Mock<IProgressReport>().Object);

            // The issue date is taken from lnDate, and the name is the surname then the first
            // name, joined by one space.
            Assert.Equal(new DateTime(2024, 2, 1), stored.IssueDate);
            Assert.Equal("12345678901", stored.WorkerSnils);
            Assert.Equal("Петров Пётр", stored.WorkerName.ToString());
        }

        [Fact]
        public void MessageGet_OfAFaultOnAMessageNotStoredHere_StoresTheFaultInItsOwnExchange()
        {
            Mock.Get(_dal.Object.Repositories.DocumentRepository).Setup(r => r.CreateNew()).Returns(() => new DocumentBuilder(new DocumentEntity(false)));
            var exchange = new Mock<IDocumentExchange> { DefaultValue = DefaultValue.Mock }.SetupAllProperties();
            var exchanges = new Mock<IDocumentExchangesFactory>();
            exchanges.Setup(f => f.CreateForDocument(It.IsAny<IDocument>())).Returns(exchange.Object);
            // Only the facade, the unit-of-work service and the exchanges factory are supplied.
            // The rest are null, so handling this message must not touch them.
            var messages = new ProactiveService(null, null, null, null, _dal.Object, _uow.Object, null, null, exchanges.Object, null, null, null, null, null, null);
            // A fresh GUID as uuidInbound means no stored request can match the fault.
            var fault = "<invalidDataFault xmlns=\"http://www.pribevio.ru/integration/types/sedo/v01\"><uuidInbound>" + Guid.NewGuid() + "</uuidInbound><message>Ошибка</message></invalidDataFault>";

            messages.CreateProactiveDocument(_connection, new Sedo.SedoMessage { messageType = "14", uuid = Guid.NewGuid().ToString(), message = Convert.ToBase64String(Encoding.UTF8.GetBytes(fault)) },
                false, new Mock<IProgressReport>().Object);

            // The fault lands in the exchange made for the new document, which is saved once and
            // gets exactly one failReceive transaction.
            Mock.Get(_dal.Object.Repositories.ExchangeRepository).Verify(r => r.Save(exchange.Object), Times.Once());
            Mock.Get(exchange.Object).Verify(e => e.AddTransaction(TransactionType.failReceive), Times.Once());
        }

        /// <summary>
        /// A fund answer holding an activity code confirmation request: the importer's content is
        /// that request, read from its start.
        /// </summary>
        [Fact]
        public void PovedImport_HandsOnTheConfirmationRequest()
        {
            // The answer wraps the request one level down, so the importer has to descend into it.
            var file = Encoding.UTF8.GetBytes("<Answer><OKVEDConfirmationRequest Year=\"2024\" /></Answer>");

            var content = new StreamReader(new PovedImporter(new MemoryStream(file)).Content).ReadToEnd();

            // EndsWith lets the content carry anything before the element, such as an XML
            // declaration.
            Assert.EndsWith("<OKVEDConfirmationRequest Year=\"2024\" />", content);
        }
    }
}
