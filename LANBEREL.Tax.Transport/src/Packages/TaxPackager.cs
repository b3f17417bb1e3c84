/*
 * Builds and sends the package for a tax return. It adds the signed return, then its signed
 * attachments and sections, then a description built from the return's tax data, a power of
 * attorney and Declaration exchange settings. It then saves the package as the document's related
 * message and records an incoming placeholder document for the reply.
 */
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// Упаковщик налоговой декларации (расчета): документ, приложения, разделы, описание TR_DEKL и доверенность.
    /// </summary>
    internal sealed class TaxPackager : Packager
    {
        public TaxPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings)
            : base(dalFacade, settings)
        {
        }

        protected override void InnerBuildPackage(IConnection conn, IDocument doc, IPackageBuilder bu, X509Certificate2[] cryptCerts)
        {
            // This code goes only to PackDescription; the tax description below always uses the
            // document's own TaxCode.
            var onkCode = conn.OneWindowTaxCode.IsNullEmpty() ? doc.TaxCode : int.Parse(conn.OneWindowTaxCode);

            DocumentInfoXml infoXml = bu.AddFile(doc.Content, true, true, cryptCerts).Second;
            infoXml.Setup("декларация", 1, doc.Order693ContentType, doc.Name);
            PackAllSignatures(doc, infoXml, bu);

            foreach (IAttachment attachment in doc.Attachments)
            {
                DocumentInfoXml aInfoXml = bu.AddFile(attachment.Content, true, true, cryptCerts).Second;
                aInfoXml.Setup("приложение", 3, attachment.ContentType, attachment.OriginalName);
                PackAllSignatures(attachment, aInfoXml, bu);
            }

            // Sections come from SignDocumentsActivity.SectionsOf and are packed like attachments
            // (kind 3), each with its own signatures, content type and name.
            foreach (IDocument section in SignDocumentsActivity.SectionsOf(doc))
            {
                DocumentInfoXml sInfoXml = bu.AddFile(section.Content, true, true, cryptCerts).Second;
                sInfoXml.Setup("приложение", 3, section.Order693ContentType, section.Name);
                PackAllSignatures(section, sInfoXml, bu);
            }

            var tax = doc.Tax;
            // The correction flag is true for any CorrectionNumber above 0; for example 0 gives
            // false and 1 gives true. The relay department code is passed as it is, with no
            // fallback.
            bu.AddTaxDescription(tax.Name, tax.Knd, tax.CorrectionNumber > 0, tax.Order693PeriodCode, tax.Year, doc.TaxCode, doc.RelayTaxDepartmentCode);
            base.PackProcuration(conn, doc, bu, cryptCerts, 4);
            bu.SetupExchange(ExchangeType.Declaration, 1, "ДекларацияНП");
            PackDescription(conn, bu, onkCode);

            var msg = StartMessage(conn, doc, bu, infoXml, _settings.GetSetting<string>("tax:GPR3Thumbprint"));
            bu.Package.SaveAsMimeToMessage(msg, DistortPackages, _dalFacade);
            doc.RelatedMessage = msg;

            IDocumentRepository docRepo = _dalFacade.Repositories.DocumentRepository;
            // The placeholder is of type WaitTicketRai and incoming, the same as in the other
            // packagers.
            docRepo.Save(docRepo.CreateWaitingFakeDocument(doc, DocumentContentType.WaitTicketRai, Direction.Incoming));
        }
    }
}
