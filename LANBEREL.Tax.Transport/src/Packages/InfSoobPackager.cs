/*
 * Builds and saves the outgoing package for an information message about an exchange participant.
 * It sets up the exchange, adds the document content as a file and reads the operator and
 * participant identifiers from the document XML into the description. Then it packs the
 * signatures, starts the message, saves the package as MIME and links the message to the document.
 * Last, it saves three incoming waiting documents made from the source document.
 */
using System;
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
using System.Xml.XPath;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// Упаковщик информационного сообщения участника / опреатора  ЭДО
    /// </summary>
    internal sealed class InfSoobPackager : Packager
    {
        public InfSoobPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings)
            : base(dalFacade, settings)
        {
        }

        #region Implementation

        protected override void InnerBuildPackage(IConnection conn, IDocument doc, IPackageBuilder bu, System.Security.Cryptography.X509Certificates.X509Certificate2[] cryptCerts)
        {
            bu.SetupExchange(ExchangeType.InfSServ, 1, "УчастникНП");

            // Only the info record from the returned pair is used, both for Setup and for
            // attaching signatures.
            DocumentInfoXml documentInfo = bu.AddFile(doc.Content, true, true, cryptCerts).Second;

            var tax = doc.Tax;

            documentInfo.Setup("участник", 1, doc.Order693ContentType, doc.Name);

            string idOperator;
            string idParticipant;
            using (var s = doc.Content)
            {
                var xdoc = new XPathDocument(s);
                var nav = xdoc.CreateNavigator();
                // Both identifiers are attributes, of the ОперЭДО and УчастЭДО elements, read
                // through the static paths below.
                idOperator = nav.XPathString(_idOperatorPath);
                idParticipant = nav.XPathString(_idParticipantPath);
            }

            // An empty or null one-window code falls back to doc.TaxCode. A value such as "5001"
            // parses to 5001, and non-numeric text makes int.Parse throw.
            var onkCode = conn.OneWindowTaxCode.IsNullEmpty() ? doc.TaxCode : int.Parse(conn.OneWindowTaxCode);

            bu.AddInfSoobDescription(tax.Knd, idOperator, idParticipant, onkCode);

            PackAllSignatures(doc, documentInfo, bu);

            PackDescription(conn, bu, onkCode);

            //--- 04.07.2016 Подпись PKCS7 всего пакета
            var msg = StartMessage(conn, doc, bu, documentInfo, _settings.GetSetting<string>("tax:GPR3Thumbprint"));
            //--- конец 04.07.2016 Подпись PKCS7 всего пакета

            bu.Package.SaveAsMimeToMessage(msg, DistortPackages, _dalFacade);

            // The message is stored on the document before the waiting documents are created from
            // it.
            doc.RelatedMessage = msg;

            //Создаем отдельные документы для обращений, которые записываем в очередь UT буфера
            IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;
            var attribRaiDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitAttribRai, Direction.Incoming);
            var ticketRaiDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitTicketRai, Direction.Incoming);
            var errTicketDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.TicketError, Direction.Incoming);

            docRepo.Save(attribRaiDoc);
            docRepo.Save(ticketRaiDoc);
            docRepo.Save(errTicketDoc);
        }

        #endregion

        /// <summary>
        /// Both paths can be reassigned because they are not readonly.
        /// </summary>
        public static String _idOperatorPath = "//Файл/Документ/ОперЭДО/@ИдОперЭДО";
        public static String _idParticipantPath = "//Файл/Документ/УчастЭДО/@ИдУчастЭДО";
    }
}
