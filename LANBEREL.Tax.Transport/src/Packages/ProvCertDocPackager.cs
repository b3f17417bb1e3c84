/*
 * Builds and sends the outgoing package for documents handed over at the tax office's request. It
 * adds the signed document, then its signed attachments, then the description, the power of
 * attorney and the exchange settings. Only after that does it turn the package into the document's
 * related message and save an incoming placeholder document to wait for the reply. AddFile and
 * PackAttachments are virtual steps of this fixed sequence. The two sealed subclasses inherit it
 * unchanged.
 */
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
    /// Упаковщик документов, представляемых по требованию налогового органа: документ, его
    /// приложения, описание представления (TR_PROTDOC) и доверенность.
    /// </summary>
    internal abstract class ProvCertDocPackager : Packager
    {
        protected ProvCertDocPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings)
            : base(dalFacade, settings)
        {
        }

        /// <summary>
        /// The order of steps matters: every file must already be in the builder before
        /// SaveAsMimeToMessage writes out bu.Package.
        /// </summary>
        protected override void InnerBuildPackage(IConnection conn, IDocument doc, IPackageBuilder bu, X509Certificate2[] cryptCerts)
        {
            // A non-empty one-window code on the connection takes priority over the document's own
            // tax code, and int.Parse throws if that code is not an integer. The result is used
            // only for PackDescription.
            var onkCode = conn.OneWindowTaxCode.IsNullEmpty() ? doc.TaxCode : int.Parse(conn.OneWindowTaxCode);

            // The main document's info is kept because StartMessage needs it.
            DocumentInfoXml infoXml = AddFile(doc, bu, cryptCerts);
            PackAttachments(doc, bu, cryptCerts);

            // The department code is used when it is set; a value of 0 means it is not set, and
            // the document's tax code is used instead.
            bu.AddProvCertDocDescription(doc.Knd, doc.TaxDepartmentCode != 0 ? doc.TaxDepartmentCode : doc.TaxCode);
            // The same procuration argument, 4, is used by TaxPackager; StatementPackager passes
            // 3.
            base.PackProcuration(conn, doc, bu, cryptCerts, 4);
            bu.SetupExchange(ExchangeType.Declaration, 1, "ДекларацияНП");
            PackDescription(conn, bu, onkCode);

            // The message is started with the thumbprint read from the tax:GPR3Thumbprint setting.
            var msg = StartMessage(conn, doc, bu, infoXml, _settings.GetSetting<string>("tax:GPR3Thumbprint"));
            bu.Package.SaveAsMimeToMessage(msg, DistortPackages, _dalFacade);
            // Linking the message to the document is what GetLetterTheme and other readers later
            // follow through RelatedMessage.
            doc.RelatedMessage = msg;

            IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;
            // A placeholder incoming document of type WaitTicketRai is saved for this document, so
            // the expected reply has a record to wait on.
            docRepo.Save(docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitTicketRai, Direction.Incoming));
        }

        /// <summary>
        /// Добавляет в пакет сам документ с его подписями.
        /// </summary>
        protected virtual DocumentInfoXml AddFile(IDocument doc, IPackageBuilder builder, X509Certificate2[] cryptCerts)
        {
            // AddFile returns a pair, and only its Second part, the info record, is used. The main
            // document gets kind 1, its Order693 content type and its name.
            var info = builder.AddFile(doc.Content, true, true, cryptCerts).Second;
            info.Setup("представление", 1, doc.Order693ContentType, doc.Name);
            PackAllSignatures(doc, info, builder);
            return info;
        }

        /// <summary>
        /// Добавляет в пакет приложения документа с их подписями.
        /// </summary>
        protected virtual void PackAttachments(IDocument doc, IPackageBuilder builder, X509Certificate2[] cryptCerts)
        {
            // Every attachment gets kind 3 with its own content type and original name. A document
            // with no attachments adds nothing here.
            foreach (IAttachment attachment in doc.Attachments)
            {
                var info = builder.AddFile(attachment.Content, true, true, cryptCerts).Second;
                info.Setup("приложение", 3, attachment.ContentType, attachment.OriginalName);
                PackAllSignatures(attachment, info, builder);
            }
        }
    }

    /// <summary>
    /// Упаковщик описи документов, представляемых по требованию.
    /// </summary>
    internal sealed class InventoryProvCertDocPackager : ProvCertDocPackager
    {
        public InventoryProvCertDocPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings)
            : base(dalFacade, settings)
        {
        }
    }

    /// <summary>
    /// Упаковщик прочих документов, представляемых по требованию.
    /// </summary>
    internal sealed class StandartProvCertDocPackager : ProvCertDocPackager
    {
        public StandartProvCertDocPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings)
            : base(dalFacade, settings)
        {
        }
    }
}
