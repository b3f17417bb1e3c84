/*
 * Packs a document as a PDF/A rendition. AddFile finds the form key of the document content and
 * renders the content to PDF/A, including details of each certificate recovered from a signature.
 * It then embeds the original content and its signature files into that PDF and adds the result to
 * the package builder. PackAttachments adds each attachment as its own file with its signatures.
 * The class holds only its injected services, so the two overrides share no state between calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources;

namespace LANBEREL.Tax.Transport.Packages
{
    /// <summary>
    /// упаковщик с поддержкой формата PDF/A
    /// </summary>
    internal class PdfAPackager : ProvCertDocPackager
    {
        #region private fields

        /// <summary>
        /// Renders form content to PDF/A and embeds files into existing PDF bytes.
        /// </summary>
        private readonly IPdfAService _pdfAService;
        /// <summary>
        /// Maps document content to a form key, either directly or through the form name.
        /// </summary>
        private readonly IFormSchemasFacade _schemasFacade;
        /// <summary>
        /// Checks a signature against content and hands back the signer certificate.
        /// </summary>
        private readonly ICryptoService _cryptoService;

        #endregion

        public PdfAPackager(ITaxDalFacade dalFacade, ITaxSettingsService settings, IPdfAService pdfAService,
            IFormSchemasFacade schemasFacade, ICryptoService cryptoService)
            : base(dalFacade, settings)
        {
            _pdfAService = pdfAService;
            _schemasFacade = schemasFacade;
            _cryptoService = cryptoService;
        }

        /// <summary>
        /// Each attachment is added with the same two flags and recipient certificates as the main
        /// file, labelled with its own content type and name, and then its signatures are packed
        /// with it; an empty attachment list adds nothing.
        /// </summary>
        protected override void PackAttachments(IDocument doc, IPackageBuilder builder,
            System.Security.Cryptography.X509Certificates.X509Certificate2[] cryptCerts)
        {
            foreach (var attachment in doc.Attachments)
            {
                var info = builder.AddFile(attachment.Content, true, true, cryptCerts).Second;
                info.Setup("приложение", 3, attachment.ContentType, attachment.Name);
                PackAllSignatures(attachment, info, builder);
            }
        }

        /// <summary>
        /// Returns the package entry for the generated PDF, not for the original content.
        /// </summary>
        protected override DocumentInfoXml AddFile(IDocument doc, IPackageBuilder builder,
            System.Security.Cryptography.X509Certificates.X509Certificate2[] cryptCerts)
        {
            // DetectForm can return null, so the key is read null-safely.
            var formKey = _schemasFacade.DetectForm(doc.Content)?.Key;

            // Falls back to the form name when the content is not recognised directly.
            if (string.IsNullOrEmpty(formKey))
            {
                //пробуем определить внутреннюю форму(для дополнения)
                string formName = _schemasFacade.GetFormName(doc.Content);
                if (!string.IsNullOrEmpty(formName))
                    formKey = _schemasFacade.GetPDFPrintKeyByFormName(formName);
            }

            // If neither lookup finds a key, formKey stays null or empty and is still used here.
            var key = new CompoundKey<string>("ZENDATRA", formKey);
            var parameters = new ParamsCatalog<object>();

            var signInfos = new List<SignInfo>();

            // A signature that yields no certificate is skipped, so signInfos can be shorter than
            // doc.Signatures.
            foreach (var signature in doc.Signatures)
            {
                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = null;
                _cryptoService.VerifySign(doc.Content, signature.Content, ref cert);
                if (cert != null)
                {
                    // The certificate's date strings are parsed back into DateTime values for the
                    // sign info.
                    DateTime certDateEnd = DateTime.Parse(cert.GetExpirationDateString());
                    DateTime certDateStart = DateTime.Parse(cert.GetEffectiveDateString());

                    signInfos.Add(new SignInfo()
                    {
                        CertificateDateEnd = certDateEnd,
                        CertificateDateStart = certDateStart,
                        CertificateIssuer = cert.Issuer,
                        CertificateOwner = cert.Subject,
                        CertificateSerialNumber = cert.SerialNumber
                    });
                }
            }

            // The parameter is set only when at least one certificate was recovered, so an
            // unsigned document renders without it.
            if (signInfos.Any())
            {
                parameters.AddParameter(FormParams.Sign.signInfos, signInfos);
            }

            var pdfAbytes = _pdfAService.CreatePdfA(doc.Content.ReadAllBytes(), key, parameters);
            var files = new List<IPdfAttach>();
            // The embedded original keeps the document's base name with a .pdf extension, so
            // "report.xml" becomes "report.pdf".
            files.Add(new PdfAttach
            {
                FileName = String.Format("{0}.pdf", Path.GetFileNameWithoutExtension(doc.OriginalName)),
                FileData = doc.Content.ReadAllBytes(),
                MimeType = "pdf"
            });
            // Every signature file is embedded, including those that yielded no certificate.
            files.AddRange(doc.Signatures.Select(t => new PdfAttach
            {
                FileData = t.Content.ReadAllBytes(),
                FileName = t.Name,
                MimeType = "x-pkcs7-signature"
            })
                .ToArray());

            // The attachments are written into the rendered PDF/A, and the returned bytes replace
            // the earlier ones.
            pdfAbytes = _pdfAService.AddAttachments(pdfAbytes, files);

            using (var stream = new MemoryStream(pdfAbytes))
            {
                // The builder receives the final PDF, and its entry is labelled before the stream
                // is disposed on return.
                var info = builder.AddFile(stream, true, true, cryptCerts).Second;
                info.Setup("представление", 1, ContentType.Pdf,
                    String.Format("{0}.pdf", Path.GetFileNameWithoutExtension(doc.OriginalName)));
                return info;
            }
        }
    }
}
