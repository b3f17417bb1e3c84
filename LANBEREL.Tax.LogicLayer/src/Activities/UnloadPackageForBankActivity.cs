/*
 * Exports a tax document as a package file for a guarantor bank. InnerRun fills _packageFile,
 * which maps each entry name in the package to a delegate that opens its stream. The entries are
 * added in order: the document, its CEO or accountant signature, the signature taken from an
 * incoming SignDocByFSE document, and the acceptance note with its accountant signature.
 * SavePackage then has the transport facade build the package and writes it to _filePath. Errors
 * are reported through the progress object rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Обработка Выгрузки пакетов для банка-гаранта
    /// </summary>
    public sealed class UnloadPackageForBankActivity : Activity
    {
        private IDocument _saveDocument;
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;
        private string _filePath;
        private ITransportLayerFacade _repFacade;
        private string _fileName;
        private IProgressReport _progress;
        /// <summary>
        /// Entry names must be unique, because Dictionary.Add throws on a repeated name. Streams
        /// are opened only when CreatePackage calls the delegates.
        /// </summary>
        private Dictionary<string, Func<Stream>> _packageFile;

        public UnloadPackageForBankActivity(IDocument saveDocument, ITaxDalFacade dalFacade, ITaxUoWService uowService, ITransportLayerFacade repFacade, string filePath)
        {
            _saveDocument = saveDocument;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _repFacade = repFacade;
            _filePath = filePath;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _progress = progress;
            _progress.ReportProgress(Text.TaxSaveDocument);

            _packageFile = new Dictionary<string, Func<Stream>>();
            // Entry names are based on the original name and fall back to the display name when it
            // is empty.
            _fileName = string.IsNullOrEmpty(this._saveDocument.OriginalName) ? this._saveDocument.Name : this._saveDocument.OriginalName;

            try
            {
                // The scope is not committed, because the steps only read. An exception from any
                // step ends the run before SavePackage, so no file is written.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionRequired))
                {
                    AddTopDocumentToPackage();
                    AddSignToPackage();
                    AddSignZENDATRAToPackage();
                    AddKVToPackage();
                    SavePackage();
                }
            }
            catch (Exception ex)
            {
                _progress.ReportProgress(string.Format(Text.TaxSaveDocumentError, _saveDocument.Name));
                _progress.ReportError(ex);
            }
        }

        private void AddTopDocumentToPackage()
        {
            _packageFile.Add(
                    _fileName,
                    () => this._saveDocument.Content);
        }

        private void AddSignToPackage()
        {
            var query = new TaxDocumentQueryParam
            {
                Identifiers = new[] { _saveDocument.Identifier.ToString() }
            };

            // The document is reloaded by identifier to get its signatures. If it is not found,
            // SingleOrDefault yields null and the resulting exception is reported by InnerRun.
            foreach (ISignature sign in _dalFacade.Repositories.DocumentRepository.Query(query).SingleOrDefault().Signatures.Where(s => s.SignerRole == SignerRole.Ceo || s.SignerRole == SignerRole.Accountant))
            {
                try
                {
                    // Every matching signature uses the same entry name, so a second one makes Add
                    // throw. That is reported here, and the first signature stays in the package.
                    _packageFile.Add(_fileName + ".p7s",
                        () => sign.Content);
                    sign.Content.InitializeLifetimeService();
                }
                catch (Exception ex)
                {
                    _progress.ReportProgress(Resources.Tax.Text.TaxSaveDocumentErrorSignDeclaration);
                    _progress.ReportError(ex);
                }
            }
        }

        private void AddSignZENDATRAToPackage()
        {
            TaxDocumentQueryParam zendatraQuery = new TaxDocumentQueryParam()
            {
                RelatedForDocument = _saveDocument,
                IsAttachment = false,
            };

            foreach (var zendatraDoc in _dalFacade.Repositories.DocumentRepository.Query(zendatraQuery).Where(d => d.ContentType == DocumentContentType.SignDocByFSE && d.Direction == Direction.Incoming))
            {
                try
                {
                    using (Stream s = zendatraDoc.Content)
                    {
                        var document = new XmlDocument();
                        // A null resolver keeps the load from resolving external resources such as
                        // DTDs.
                        document.XmlResolver = null;
                        document.Load(s);

                        var nav = document.CreateNavigator();
                        // Selects the ЭЦППолФайл child of the СведПолФайл entry whose ИмяПостФайла
                        // equals the document name before its first dot; a name of abc.xml matches
                        // ИмяПостФайла='abc'.
                        var nodeTaxSign = nav.SelectSingleNode(string.Format("//СведПолФайл[@ИмяПостФайла='{0}']/ЭЦППолФайл", NameWithoutExtension(_saveDocument.Name)));
                        if (nodeTaxSign == null)
                        {
                            continue;
                        }

                        this._packageFile.Add(this._fileName + ".ZENDATRA.p7s",
                            () => new MemoryStream(Convert.FromBase64String(nodeTaxSign.InnerXml)));

                        // Only the first document with a matching entry is used. Documents without
                        // one are passed over by continue, which still disposes their stream.
                        return;
                    }
                }
                catch (Exception ex)
                {
                    _progress.ReportProgress(Resources.Tax.Text.TaxSaveDocumentErrorTaxSignDeclaration);
                    _progress.ReportError(ex);
                }
            }
        }

        private void AddKVToPackage()
        {
            TaxDocumentQueryParam kvQuery = new TaxDocumentQueryParam()
            {
                RelatedForDocument = _saveDocument,
                IsAttachment = false
            };

            // Signatures are loaded with the documents so the acceptance note's signer can be read
            // below.
            var includeSignatures = _dalFacade.Includes.DocumentIncludes.IncludeSignatures;

            IDocument docKvAcceptConfirm = _dalFacade.Repositories.DocumentRepository.Query(kvQuery, includeSignatures).Where(d => d.ContentType == DocumentContentType.AcceptNote)
                .FirstOrDefault();

            if (docKvAcceptConfirm != null)
            {
                this._packageFile.Add(this._fileName + ".KV.xml",
                    () => docKvAcceptConfirm.Content);
                docKvAcceptConfirm.Content.InitializeLifetimeService();

                // Only an accountant signature is packed; when there is none, a message is
                // reported and the note is packed without one.
                ISignature acceptNoteSign = docKvAcceptConfirm.Signatures.FirstOrDefault(s => s.SignerRole == SignerRole.Accountant);

                if (acceptNoteSign != null)
                {
                    this._packageFile.Add(this._fileName + ".KV.p7s",
                        () => acceptNoteSign.Content);
                    acceptNoteSign.Content.InitializeLifetimeService();
                }
                else
                {
                    this._progress.ReportProgress(Resources.Tax.Text.TaxSaveDocumentErrorTaxSignAcceptNote);
                }
            }
        }


        private void SavePackage()
        {
            using (var memoryStream = new MemoryStream())
            {
                this._repFacade.CreatePackage(this._packageFile, memoryStream);
                // The stream is rewound so that the copy reads the package from its first byte.
                memoryStream.Seek(0, SeekOrigin.Begin);
                // File.Create overwrites any existing file at that path; 1048576 bytes is a 1 MiB
                // buffer.
                using (var destFile = File.Create(this._filePath, 1048576))
                {
                    StreamExtensions.StreamCopyTo(memoryStream, destFile, 1048576);
                }

                this._progress.ReportProgress(string.Format(Text.TaxSaveDocumentCompleted, this._filePath));
            }
        }

        /// <summary>
        /// Takes the display name, or the original name if the display name is empty, and keeps the
        /// part before the first dot with .zip appended: report.v2.xml becomes report.zip. An empty
        /// result is returned as it is.
        /// </summary>
        private string CreateZipName(IDocument doc)
        {
            string suggestedZipFileName = string.IsNullOrEmpty(doc.Name) ? doc.OriginalName : doc.Name;

            if (!string.IsNullOrEmpty(suggestedZipFileName))
            {
                var names = suggestedZipFileName.Split(new[] { '.' });
                if (names.Length > 0)
                {
                    suggestedZipFileName = names[0] + ".zip";
                }
            }

            return suggestedZipFileName;
        }

        private string NameWithoutExtension(string name)
        {
            // Returns the part before the first dot: abc.def.xml gives abc, and a name with no dot
            // is returned whole.
            return name.Split(new[] { '.' })[0];
        }
    }
}
