/*
 * Works out the document type of an incoming attachment. It checks file-name prefixes first, then
 * the two file-name regexes, and for any other .xml file a code read from its content through the
 * search-parameter service. The seller and correction branches go on to a function-code lookup
 * that can throw on an unknown value. The class also builds a DocumentInfo summary whose cancel
 * action moves the UI to the document's exchange, fills marking, tracing, number and date fields
 * from parsed content, and finds the document that a cancellation document points to by file name.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using TORDALOR.EDO.LogicLayer.Utility;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using RepositoryEntity = LANBEREL.Repository.DAL.Entities.IEntity;

namespace LANBEREL.Edo.Module.Services
{
    public class DocumentSummaryService : IDocumentSummaryService
    {
        /// <summary>
        /// The DAL facade and unit-of-work service serve only NavigateToDocument, which looks up
        /// the exchange that holds a document.
        /// </summary>
        private IEdoDalFacade _dalFacade;
        private IEdoUoWService _uowService;
        private IStatusDetector _statusDetector;
        private Microsoft.Practices.Prism.Events.IEventAggregator _eventAggregator;
        private readonly IEdoSearchParamEngineService _searchParamService;

        /// <summary>
        /// Both patterns need the whole name to match: a fixed prefix, two 10–50 character ids of
        /// letters, digits or hyphens, an eight-digit yyyymmdd date, a 1–36 character uid, and the
        /// .xml extension.
        /// </summary>
        private const string InvoiceFileNamePattern =
            @"^ON_SFAKT_(?<custumerId>[a-zA-Z\d\-]{10,50})_(?<submiterId>[a-zA-Z\d\-]{10,50})_(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})_(?<uid>[a-zA-Z\d\-]{1,36})\.xml$";

        private const string CorrectionInvoiceFileNamePattern =
            @"^ON_KORSFAKT_(?<custumerId>[a-zA-Z\d\-]{10,50})_(?<submiterId>[a-zA-Z\d\-]{10,50})_(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})_(?<uid>[a-zA-Z\d\-]{1,36})\.xml$";

        /// <summary>
        /// The regexes are static and compiled, so every instance shares them. IgnoreCase lets the
        /// prefix and extension match in any case, unlike the case-sensitive StartsWith checks
        /// below.
        /// </summary>
        private static Regex InvoiceRegex = new Regex(InvoiceFileNamePattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.Singleline);

        private static Regex CorrectionInvoiceRegex = new Regex(CorrectionInvoiceFileNamePattern, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.Singleline);

        public DocumentSummaryService(IEdoDalFacade dalFacade, IEdoUoWService uowService, IStatusDetector statusDetector, Microsoft.Practices.Prism.Events.IEventAggregator eventAggregator, IEdoSearchParamEngineService searchParamService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _statusDetector = statusDetector;
            _eventAggregator = eventAggregator;
            _searchParamService = searchParamService;
        }

        public IDocumentInfo GetInfoAbout(IDocument document)
        {
            // The description reads "<module>. <type description>", with the module fixed to Edo.
            var description = "{0}. {1}".SetParams(ModuleType.Edo.ToStringValue(),
                                                   document.Type.ToDescription());
            // The cancel action captures the document and is run later by whoever holds the
            // DocumentInfo. The other callback passed below does nothing.
            Action cancelProcess = () => NavigateToDocument(document);
            return new DocumentInfo(document.CreationDate.UtcToLocal(), description,
                                    document.Identifier.ToString(),
                                    ModuleType.Edo, document.Connection.Company, StatementStatus.None,
                                    document.CreationDate.UtcToLocal(), document.Name, string.Empty,
                                    (action, callback, isView) => {},
                                    cancelProcess);
        }

        public DocumentType GetAttachmentType(IAttachment attachment)
        {
            // Prefix tests come first and are case-sensitive. A name that starts with one of these
            // prefixes is never checked against the regexes or its XML content.
            if (attachment.OriginalName.StartsWith("ON_SCHFDOPPR") ||
                attachment.OriginalName.StartsWith("ON_NSCHFDOPPR"))
            {
                return GetSellerDocType(attachment);
            }
            if (attachment.OriginalName.StartsWith("ON_KORSCHFDOPPR") ||
                attachment.OriginalName.StartsWith("ON_NKORSCHFDOPPR") ||
                attachment.OriginalName.StartsWith("ON_NKORSCHFDOPPRMARK"))
            {
                return GetCorrSellerDocType(attachment);
            }
            if (attachment.OriginalName.StartsWith("DP_TOVTORGPR"))
            {
                return DocumentType.OutwardForm;
            }
            // The regexes run only when no prefix matched. They are anchored to different
            // prefixes, so a name can match at most one of them.
            if (CorrectionInvoiceRegex.Match(attachment.OriginalName).Success)
            {
                return DocumentType.CorrectionSellerDocument;
            }
            if (InvoiceRegex.Match(attachment.OriginalName).Success)
            {
                return DocumentType.SellerDocument;
            }
            if (attachment.OriginalName.StartsWith("DP_PRIRASXPRIN") || 
                attachment.OriginalName.StartsWith("DP_PRIRASXPRINMARK"))
            {
                return DocumentType.DocPrincipalSeller;
            }
            // This is the last fallback. Only names that end in .xml in any case have their
            // content parsed, and a missing or unlisted code leaves the result Unknown.
            if (attachment.OriginalName.ToLower().EndsWith(".xml"))
            {
                // "as string" turns a missing or non-string value into null, which the next check
                // treats the same as an empty code.
                var funCode = _searchParamService.GetParamValue(attachment.Content, TaxParamNames.DocCode) as string;
                if (!string.IsNullOrEmpty(funCode))
                {
                    switch (funCode)
                    {
                        case "1115101": return DocumentType.SellerDocument;
                        case "1115108": return DocumentType.CorrectionSellerDocument;
                        case "1115125":
                        case "1115131":
                            {
                                return GetSellerDocType(attachment);
                            }
                        case "1115127":
                            {
                                return GetCorrSellerDocType(attachment);
                            }
                        case "1175010": //Отзывная форма
                            {
                                return DocumentType.OutwardForm;
                            }
                        case "1175012": //Приглашение
                            {
                                return DocumentType.DocInviteSeller;
                            }
                    }
                }
            }
            return DocumentType.Unknown;
        }

        public void SetFormInfo(IEdoExchangeMember document)
        {
            // Both flags ask only whether the parameter exists. Any non-null value, whatever its
            // content, sets the flag to true.
            document.IsMarking = _searchParamService.GetParamValue(document.Content, TaxParamNames.AssignmentOfCodes) != null;
            document.IsTraceable = _searchParamService.GetParamValue(document.Content, TaxParamNames.Tracing) != null;
            document.DocNumber = _searchParamService.GetParamValue(document.Content, TaxParamNames.DocumentNumber) as string;
            // TryParse uses the current culture. A missing or unparsable date leaves the default
            // value, which the next line turns into null.
            DateTime.TryParse(_searchParamService.GetParamValue(document.Content, TaxParamNames.DocumentDate) as string, out DateTime date);
            document.DocDate = date != default(DateTime) ? date : (DateTime?)null;
        }

        //Получаем документ к которому относится аннулирующий документ
        public IEdoExchangeMember GetCancellingDocument(IDocument cancellationDoc, IDocumentExchange exchange)
        {
            // The cancellation document's content must name the file it cancels. Without that name
            // no match is possible, so the method throws at once.
            var cancellingDocFileName = _searchParamService.GetParamValue(cancellationDoc.Content, TaxParamNames.FileId) as string;
            if (string.IsNullOrEmpty(cancellingDocFileName))
                throw new Exception("В ПОА не указано имя аннулируемого файла");
            // Candidates are the first transaction's documents plus all their attachments, merged
            // with Union, which drops duplicates. Names are compared in lower case without
            // extension, so "Doc_1.xml" matches an OriginalName of "DOC_1.XML". SingleOrDefault
            // throws if two candidates share that name.
            var doc = exchange.FirstTransaction.RelatedDocuments.Cast<IEdoExchangeMember>()
                                                                .Union(exchange.FirstTransaction.RelatedDocuments
                                                                        .SelectMany(d => d.Attachments.Cast<IEdoExchangeMember>()))
                                                                .SingleOrDefault(d => System.IO.Path.GetFileNameWithoutExtension(d.OriginalName?.ToLower()) ==
                                                                      System.IO.Path.GetFileNameWithoutExtension(cancellingDocFileName.ToLower()));
            // Finding no match is treated as an error as well, so the caller always gets a
            // document or an exception.
            if (doc == null)
                throw new Exception($"В документообороте не найден аннулируемый документ {cancellingDocFileName}");
            else return doc;
        }

        private DocumentType GetSellerDocType(IEdoExchangeMember doc)
        {
            // A missing function code falls back to a plain seller document instead of failing.
            var funCode = _searchParamService.GetParamValue(doc.Content, TaxParamNames.Function) as string;
            if (string.IsNullOrEmpty(funCode))
                return DocumentType.SellerDocument;
            switch (funCode) 
            {
                case "СЧФ": return DocumentType.SellerDocument;
                case "СЧФДОП": return DocumentType.AdditionSeller;
                case "ДОП": return DocumentType.DocListSeller;
                case "СвЗК": return DocumentType.DocClosingAgrSeller;
                case "СвРК": return DocumentType.DocOpeningAgrSeller;
                // An unlisted function code throws. Through GetAttachmentType, that makes
                // classifying the whole attachment fail rather than return Unknown.
                default:
                    throw new Exception($"Неизвестное значение функции счет-фактуры {funCode}");
            }
        }

        private void NavigateToDocument(IDocument document)
        {
            // The switch to the documents header is published before the lookup. When no exchange
            // is found, the navigation still happens but no filter is applied.
            _eventAggregator.GetEvent<HeaderNavigationEvent>().Publish(new HeaderNavigationEventArg(HeaderPartsNames.Документы, false));
            //Выбираем обменного всего обмена
            IDocumentExchange exchange;
            // The query runs inside its own unit-of-work scope, and only the first exchange that
            // holds the document is used.
            using (var scope = _uowService.GetScope())
            {
                var param = new EdoExchangeQueryParam { ByRelatedDocumentId = document.Identifier.ToString() };
                exchange = _dalFacade.Repositories.DocumentExchangeRepository.Query(param).FirstOrDefault();
            }
            if (exchange.IsNull()) return;
            var filterArg = new DocumentsFilterArgs(new EdoDocumentQueryParam {RelatedExchange = exchange, ShownDocuments = true}, true);
            // The filter shows the documents of that exchange and asks the list to select its
            // first entry.
            filterArg.SelectFirstDocument = true;
            _eventAggregator.GetEvent<EdoDocumentsFilterChangedEvent>().Publish(filterArg);
        }

        private DocumentType GetCorrSellerDocType(IEdoExchangeMember doc)
        {
            var funCode = _searchParamService.GetParamValue(doc.Content, TaxParamNames.Function) as string;
            // This mirrors GetSellerDocType for correction documents: no code gives a plain
            // correction document, and an unlisted code throws.
            if (string.IsNullOrEmpty(funCode))
                return DocumentType.CorrectionSellerDocument;
            switch (funCode) 
            {
                case "КСЧФ": return DocumentType.CorrectionSellerDocument;
                case "КСЧФДИС": return DocumentType.CorrectionAdditionSeller;
                case "ДИС": return DocumentType.CorrectionListSeller;
                case "СвИСРК": return DocumentType.CorrectionOpenAgrSeller;
                case "СвИСЗК": return DocumentType.CorrectionCloseAgrSeller;
                default:
                    throw new Exception($"Неизвестное значение функции счет-фактуры {funCode}");
            }
        }
    }
}
