/*
 * Builds and saves the outgoing package for a letter. It adds a description carrying only the
 * theme, then the letter file with its signatures, one signed file per attachment and, through
 * PackProcuration, an optional procuration reference. After that it sets up the exchange and
 * description, starts and saves the MIME message, and links it to the document. Two waiting
 * incoming documents are saved, and the type of the first one depends on the connection's
 * operator.
 */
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
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// Упаковщик обращения
    /// </summary>
    internal sealed class LetterPackager : Packager
    {
        public LetterPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings)
            : base(dalFacade, settings)
        {

        }

        protected override void InnerBuildPackage(IConnection conn, IDocument doc, IPackageBuilder bu, System.Security.Cryptography.X509Certificates.X509Certificate2[] cryptCerts)
        {
            // Uses the same rule as the other packagers: a non-empty one-window code is parsed
            // with int.Parse, otherwise doc.TaxCode is used.
            var onkCode = conn.OneWindowTaxCode.IsNullEmpty() ? doc.TaxCode : int.Parse(conn.OneWindowTaxCode);

            bu.AddLetterDescription(doc.Theme, null, null);

            //Само заявление
            DocumentInfoXml infoXml = bu.AddFile(doc.Content, true, true, cryptCerts).Second;

            infoXml.Setup("обращение", 1, doc.Order693ContentType, doc.Name);
            PackAllSignatures(doc, infoXml, bu);

            //Подписанть и упаковать приложения
            foreach (IAttachment attachment in doc.Attachments)
            {
                // Each attachment becomes its own file with type code 3, its own content type and
                // its original name, and its own signatures are packed. The letter itself uses
                // code 1.
                DocumentInfoXml aInfoXml = bu.AddFile(attachment.Content, true, true, cryptCerts).Second;
                aInfoXml.Setup("приложение", 3, attachment.ContentType, attachment.OriginalName);

                PackAllSignatures(attachment, aInfoXml, bu);
            }


            //Если в документе был информационный блок доверенности - то докладываем файл с ссылкой на доверенность
            base.PackProcuration(conn, doc, bu, cryptCerts, 4);


            // Here the exchange is set up after all files are added, whereas the other packagers
            // do it first.
            bu.SetupExchange(ExchangeType.Letter, 1, "ОбращениеНП");


            PackDescription(conn, bu, onkCode);

            //--- 01.07.2016 Подпись PKCS7 всего пакета
            var msg = StartMessage(conn, doc, bu, infoXml, _settings.GetSetting<string>("tax:GPR3Thumbprint"));
            //--- конец 01.07.2016 Подпись PKCS7 всего пакета

            bu.Package.SaveAsMimeToMessage(msg, DistortPackages, _dalFacade);

            doc.RelatedMessage = msg;

            //Создаем отдельные документы для обращений которые записываем в очередь UT буфера
            IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;

            // If SOS.IsSOS is true for the operator id, the first waiting document is
            // WaitAttribRai; otherwise it is WaitLetterTicket.
            if (SOS.IsSOS(conn.OperatorId))
            {
                var libttRaiDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitAttribRai, Direction.Incoming);

                docRepo.Save(libttRaiDoc);
            }
            else
            {
                var libttRaiDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitLetterTicket, Direction.Incoming);

                docRepo.Save(libttRaiDoc);
            }
            // A WaitTicketRai document is saved in both branches, so each letter stores exactly
            // two waiting documents.
            var ticketRaiDoc = docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitTicketRai, Direction.Incoming);

            docRepo.Save(ticketRaiDoc);
        }

    }
}
