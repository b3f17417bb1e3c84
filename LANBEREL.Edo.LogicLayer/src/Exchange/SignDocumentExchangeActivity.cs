/*
 * Signs each related document of the exchange's first transaction, and each attachment of those
 * documents, with a single certificate. The package file service creates the signature for every
 * content stream, and it is stored on the item under the certificate's thumbprint. Any failure is
 * reported through progress and halts the activity instead of propagating.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Edo;

namespace LANBEREL.Edo.LogicLayer.Exchange
{
    /// <summary>
    /// Активность для подписания пакета обменных документов
    /// </summary>
    internal class SignDocumentExchangeActivity : Activity
    {
        private readonly IDocumentExchange _documentExchange;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IPackageFileFacadeService _packFileService;
        private readonly X509Certificate2 _signCertificate;

        public SignDocumentExchangeActivity(IDocumentExchange docEx, X509Certificate2 signCertificate, IEdoDalFacade dalFacade,
                                            IPackageFileFacadeService packFileService)
        {
            _documentExchange = docEx;
            _dalFacade = dalFacade;
            _packFileService = packFileService;
            _signCertificate = signCertificate;
        }

        /// <summary>
        /// An exception is caught, reported and turned into Halt(). Signatures already added to
        /// earlier items are not removed here.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                InnerRunActivity(progress);
            }
            catch (System.Exception ex)
            {
                progress.ReportError(ex);
                Halt();
            }

        }

        private void InnerRunActivity(IProgressReport progress)
        {
            // Only the first transaction's documents are signed; no other transaction of the
            // exchange is touched.
            IDocExTransaction firstTransaction = _documentExchange.FirstTransaction;
            progress.ReportProgress(Text.SignDocumentExchangeActivity_StartSign);

            foreach (IDocument relatedDoc in firstTransaction.RelatedDocuments)
            {
                // The halt flag is checked once per document, so a halt takes effect before the
                // next document and not between one document's attachments.
                if (IsHalted)
                    break;

                //подпись к документу
                relatedDoc.Content.Position = 0;
                // The content is rewound first, so an earlier read of the stream does not leave
                // the signature built over only its remaining bytes.
                using (
                    Stream signatureStream =
                        _packFileService.CreateSignatureFile(string.Empty, relatedDoc.Content, _signCertificate, null).ContentAsStream)
                {
                    ISignature sign = relatedDoc.AddSignature(signatureStream, _signCertificate.Thumbprint);
                    // Every signature made here is typed Seller and marked correct without any
                    // separate verification.
                    sign.Type = SignatureType.Seller;
                    sign.IsCorrect = true;
                }

                //подпись к вложениям
                foreach (IAttachment attach in relatedDoc.Attachments)
                {
                    // Attachments are rewound and signed the same way as their document, with the
                    // same certificate and thumbprint.
                    attach.Content.Position = 0;
                    using (
                    Stream signatureStream =
                        _packFileService.CreateSignatureFile(string.Empty, attach.Content, _signCertificate, null).ContentAsStream)
                    {
                        ISignature sign = attach.AddSignature(signatureStream, _signCertificate.Thumbprint);
                        sign.Type = SignatureType.Seller;
                        sign.IsCorrect = true;
                    }

                }
            }

            // Reached after a normal finish or after a halt breaks the loop; an exception skips
            // this message.
            progress.ReportProgress(Text.SignDocumentExchangeActivity_EndSign);
        }
    }
}
