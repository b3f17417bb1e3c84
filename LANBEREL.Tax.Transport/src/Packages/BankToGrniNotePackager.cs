/*
 * Builds and saves the outgoing package for a bank notification document. It sets up the exchange,
 * adds the document content as a file and reads the guarantee and notification numbers from the
 * document XML into the package description. It then packs the signatures, starts the message,
 * saves the package into it as MIME and links that message to the document. Last, it saves three
 * incoming waiting documents made from the source document.
 */
using System;
using System.Resources;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Repository;
using System.Xml.XPath;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// Упаковщик уведомления от Банка о получении Гарантии
    /// </summary>
    internal sealed class BankToGrniNotePackager : Packager
    {
        public BankToGrniNotePackager(ITaxDalFacade dalFacade, ITaxSettingsService settings) : base(dalFacade, settings)
        {
        }

        #region Implementation

        protected override void InnerBuildPackage(IConnection conn, IDocument doc, IPackageBuilder builder, System.Security.Cryptography.X509Certificates.X509Certificate2[] cryptCerts)
        {
            builder.SetupExchange(ExchangeType.BankToGrniNote, 1, "УведомлениеНП");

            // AddFile returns a pair, and only its second element, the file's info record, is
            // kept; it is set up here and later receives the signatures.
            DocumentInfoXml documentInfo = builder.AddFile(doc.Content, true, true, cryptCerts).Second;

            var tax = doc.Tax;
            documentInfo.Setup("уведомление", 1, doc.Order693ContentType, doc.Name);

            string numGuarantee;
            string numNotification;
            using (var s = doc.Content)
            {
                var xdoc = new XPathDocument(s);
                var nav = xdoc.CreateNavigator();
                // Both values are attributes of the УведПравОсв element, read with the XPath
                // strings declared at the end of the class.
                numGuarantee = nav.XPathString(_numGuaranteePath);
                numNotification = nav.XPathString(_numNotificationPath);
            }

            // With no one-window code on the connection, the document's tax code is used.
            // Otherwise the string is parsed: "7700" gives 7700, and a non-numeric value makes
            // int.Parse throw FormatException.
            var onkCode = conn.OneWindowTaxCode.IsNullEmpty() ? doc.TaxCode : int.Parse(conn.OneWindowTaxCode);

            builder.AddBankToGniNoteDescription(tax.Knd, numGuarantee, numNotification, onkCode);

            PackAllSignatures(doc, documentInfo, builder);

            PackDescription(conn, builder, onkCode);

            //--- 04.07.2016 Подпись PKCS7 всего пакета
            var msg = StartMessage(conn, doc, builder, documentInfo, _settings.GetSetting<string>("tax:GPR3Thumbprint"));
            //--- конец 04.07.2016 Подпись PKCS7 всего пакета

            builder.Package.SaveAsMimeToMessage(msg, DistortPackages, _dalFacade);

            // The message is stored on the document before the waiting documents below are created
            // from it.
            doc.RelatedMessage = msg;

            //Создаем отдельные документы для обращений, которые записываем в очередь UT буфера
            IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;
            // Each of the three content types gets its own incoming waiting document, and each is
            // saved separately.
            var attribRaiDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitAttribRai, Direction.Incoming);
            var ticketRaiDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitTicketRai, Direction.Incoming);
            var errTicketDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.TicketError, Direction.Incoming);

            docRepo.Save(attribRaiDoc);
            docRepo.Save(ticketRaiDoc);
            docRepo.Save(errTicketDoc);
        }

        #endregion

        /// <summary>
        /// These fields are public static and not readonly, so any reassignment changes what every
        /// later package reads.
        /// </summary>
        public static String _numNotificationPath = "//Файл/Документ/УведПравОсв/@НомУвед";
        public static String _numGuaranteePath = "//Файл/Документ/УведПравОсв/@НомГар";
    }
}
