/*
 * Builds a package as the fund would send it and checks two things: how loading types its files,
 * and what the handler chosen by the factory does with a receipt for a report that was already
 * sent. ReceivedPackage zips a package description and one content file into memory and loads the
 * result as a Package. The test then mocks an exchange holding one information transaction with
 * the sent document. It runs the typed handler for a receipt transaction and checks that the
 * exchange status and the receive date have changed.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Entities.Message;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
    /// <summary>
    /// A reply of the fund, as its package arrives (description and files in one archive), typed by
    /// the package's loading and processed by the handler the factory picks.
    /// </summary>
    public class ReplyTypesTests
    {
        /// <summary>
        /// The description names one document with identifier "1", whose content file is fileName,
        /// so loading can match that entry to the document type it is given. Every call gets a new
        /// exchange identifier from Guid.NewGuid.
        /// </summary>
        private static Package ReceivedPackage(string transactionType, string documentType, string fileName, string content)
        {
            var description = "<?xml version=\"1.0\" encoding=\"utf-8\"?><описаниеПакета версияФормата=\"1.0\" идентификаторДокументооборота=\"" + Guid.NewGuid() + "\">" +
                "<типОбмена>СведенияПФР</типОбмена><типТранзакции>" + transactionType + "</типТранзакции>" +
                "<отправитель идентификатор=\"087-001\" роль=\"ОрганПФР\"/><получатель идентификатор=\"087-001-123456\" роль=\"АбонентСЭД\"/>" +
                "<документ идентификатор=\"1\" типДокумента=\"" + documentType + "\" типСодержимого=\"text/xml\"><содержимое имяФайла=\"" + fileName + "\"/></документ></описаниеПакета>";
            using (var zip = new MemoryStream())
            {
                // IsStreamOwner is false so that disposing the zip writer finishes the archive but
                // leaves the MemoryStream open for Package.Load below. The description entry is
                // written first, under the name the packaging code expects.
                using (var output = new ZipOutputStream(zip) { IsStreamOwner = false })
                {
                    foreach (var file in new[] { Tuple.Create(Constants.PackageDescriptionFileName, description), Tuple.Create(fileName, content) })
                    {
                        output.PutNextEntry(new ZipEntry(file.Item1));
                        var bytes = Encoding.UTF8.GetBytes(file.Item2);
                        output.Write(bytes, 0, bytes.Length);
                    }
                }
                // The package is loaded while the stream is still open, with every flag off and no
                // crypto service or certificate, so no signature or decryption step runs.
                return Package.Load(zip, false, false, false, null, null);
            }
        }

        [Fact]
        public void ReceiptForASentReport_IsTypedAsAReceipt_AndMarksTheExchangeDelivered()
        {
            // The receipt lists one batch whose document identifier is "1" and whose file name is
            // PFR-1.XML. These are the values the mocked sent document carries, so the handler can
            // match the receipt to it.
            var package = ReceivedPackage("подтверждениеПолучения", "подтверждениеПолучения", "confirm.xml",
                "<подтверждениеПолучения><датаВремяПолучения>2017-02-10T10:00:00+03:00</датаВремяПолучения>" +
                "<описаниеПачек><пачка><идентификаторДокумента>1</идентификаторДокумента><имяФайла>PFR-1.XML</имяФайла></пачка></описаниеПачек></подтверждениеПолучения>");
            // The sent document is an ADV package, matched by its in-package identifier and file
            // name.
            var sent = Mock.Of<IDocument>(d => d.ExchangeDocType == DocumentType.PackageADV && d.InPackageID == "1" && d.FileName == "PFR-1.XML");
            var information = new Mock<ITransaction>();
            information.SetupAllProperties();
            information.Setup(t => t.Type).Returns(TransactionType.Information);
            information.Setup(t => t.Documents).Returns(new[] { sent });
            var exchange = new Mock<IDocumentExchange>();
            exchange.SetupAllProperties();
            // The exchange starts as sent, so the receipt should move it forward to delivered.
            exchange.Object.Status = DocumentExchangeStatus.PacketSended;
            exchange.Object.Transactions = new[] { information.Object };
            // The handler fetches the information transaction through this call with the second
            // argument true, and gets the transaction whose receive date is asserted later.
            exchange.Setup(e => e.GetTransactionOfType(TransactionType.Information, true)).Returns(information.Object);
            var receipt = Mock.Of<ITransaction>(t => t.Type == TransactionType.ReceiveConfirm);
            var dal = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
            // With a default mock the connection query would return an empty result. This setup
            // makes it return one connection.
            Mock.Get(dal.Object.Repositories.ConnectionRepository).Setup(r => r.Query(It.IsAny<PfrConnectionQueryParam>()))
                .Returns(new[] { new Mock<IConnection> { DefaultValue = DefaultValue.Mock }.Object });
            // Of the factory's dependencies, only the DAL facade, the status updater, the
            // infrastructure facade and the delegate returning null are given. The receipt path
            // does not use the others.
            var factory = new TypedHandlersFactory(dal.Object, new StatusUpdater(new ExchangeConfiguration()), null, null, null, null, null, null, null,
                new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object, null, () => null, null);

            // Loading types the receipt file from the document type in the description, before any
            // handler runs.
            Assert.Equal(DocumentType.ReceiveConfirm, Assert.Single(package.Files, f => f.Name == "confirm.xml").DocumentType);
            factory.CreateTypedHandler(exchange.Object, receipt, package, Mock.Of<IProcessingQueueItem>()).HandleTransaction();

            Assert.Equal(DocumentExchangeStatus.Delivered, exchange.Object.Status);
            // The receipt time 10:00 at +03:00 is stored as 07:00 with the offset applied, so the
            // receive date keeps the UTC moment without the zone.
            Assert.Equal(new DateTime(2017, 2, 10, 7, 0, 0), information.Object.ReceiveDate);
            // A receipt that matches the sent document must not leave a warning on the exchange.
            exchange.Verify(e => e.TryAddWarning(It.IsAny<string>()), Times.Never());
        }
    }
}
