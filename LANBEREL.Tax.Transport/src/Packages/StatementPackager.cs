/*
 * Builds and sends the package for a statement request. It adds the signed request file, a
 * description holding the KND, the four-digit tax office code and the document number, a power of
 * attorney, and Net exchange settings. It then saves the package as the document's related message
 * and records an incoming placeholder document for the reply. Attachments are never packed.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// Упаковщик запроса выписки: документ, описание TR_FVBG (КНД, код НО, номер документа) и доверенность.
    /// </summary>
    internal sealed class StatementPackager : Packager
    {
        public StatementPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings)
            : base(dalFacade, settings)
        {
        }

        protected override void InnerBuildPackage(IConnection conn, IDocument doc, IPackageBuilder bu, X509Certificate2[] cryptCerts)
        {
            // A non-empty one-window code on the connection replaces the document's tax code, both
            // here and in the description below.
            var onkCode = conn.OneWindowTaxCode.IsNullEmpty() ? doc.TaxCode : int.Parse(conn.OneWindowTaxCode);

            DocumentInfoXml infoXml = bu.AddFile(doc.Content, true, true, cryptCerts).Second;
            infoXml.Setup("запрос", 1, doc.Order693ContentType, doc.Name);
            PackAllSignatures(doc, infoXml, bu);

            // The number in the description is the document name without its extension; for
            // example "abc.xml" gives "abc". The code is padded, so 77 becomes "0077".
            bu.AddStatementDescription(doc.Knd, onkCode.ToString("0000"), Path.GetFileNameWithoutExtension(doc.Name));
            // The procuration argument here is 3, while the declaration packagers pass 4.
            base.PackProcuration(conn, doc, bu, cryptCerts, 3);
            bu.SetupExchange(ExchangeType.Net, 1, "ЗапросНП");
            PackDescription(conn, bu, onkCode);

            var msg = StartMessage(conn, doc, bu, infoXml, _settings.GetSetting<string>("tax:GPR3Thumbprint"));
            bu.Package.SaveAsMimeToMessage(msg, DistortPackages, _dalFacade);
            // The message has to be linked before the placeholder is created, because both point
            // back to this document.
            doc.RelatedMessage = msg;

            IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;
            docRepo.Save(docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitTicketRai, Direction.Incoming));
        }
    }
}
