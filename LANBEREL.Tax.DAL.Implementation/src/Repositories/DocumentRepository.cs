/*
 * Stores and looks up tax documents held as Document rows in a LINQ to SQL data context, and
 * converts them to and from the business document entity. ExecuteQuery turns a
 * TaxDocumentQueryParam into one composable IQueryable: it adds a Where for each filter that is
 * set, then applies ordering and paging. The counting, identifier and attachment-info methods run
 * on top of that query using the same DataContext. The other public methods load or change rows
 * directly by their text identifier and do not submit; their changes stay pending in the context.
 * Methods that take long identifier lists split them into parts of BatchSize, and small expression
 * helpers build flag, form-code and date predicates that stay translatable to SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.Repository.Entities;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using Document = LANBEREL.Tax.DAL.Implementation.Content.DataContext.Document;
using DocumentFlags = LANBEREL.Tax.DAL.Implementation.Enums.DocumentFlags;

namespace LANBEREL.Tax.DAL.Implementation.Repositories
{
    /// <summary>
    /// The generic arguments tie together the business interface, the stored row, its builder, the
    /// data context and the query parameter type; the overrides below fill the base class's hooks
    /// for this table.
    /// </summary>
    internal class DocumentRepository : BaseLTSqlQObjRepository<IDocument, Document, IDocumentBuilder, TaxDataContext, TaxDocumentQueryParam>, IDocumentRepository
    {
        /// <summary>
        /// Lists of identifiers are sent to the server in parts of this size: each item is one SQL
        /// parameter, and the server takes about 2100 of them per command.
        /// </summary>
        private const int BatchSize = 2000;

        /// <summary>
        /// Form codes compared with the Knd column by the letter, requirement, complaint and
        /// info-request filters and by the letter-or-requirement filters.
        /// </summary>
        private const string AcceptedLetterKnd = "1160080";
        private const string RequirementKnd = "1160081";
        private const string ComplaintKnd = "1160080";
        private const string InfoRequestKnd = "1191005";

        /// <summary>
        /// Used only to pass on to every DocumentEntity this repository creates.
        /// </summary>
        private readonly ILoggerFacade _logger;

        public DocumentRepository(GetMapperDelegate<TaxDataContext, IDocument, Document> getMapperDelegate, ILoggerFacade logger)
            : base(getMapperDelegate)
        {
            _logger = logger;
        }

        public DocumentRepository(GetMapperDelegate<TaxDataContext, IDocument, Document> getMapperDelegate, TaxDataContext context, ILoggerFacade logger)
            : base(getMapperDelegate, context)
        {
            _logger = logger;
        }

        #region Overrides

        /// <summary>
        /// Removes with the document its attachments, signatures, stored files and the rows that
        /// hang on it.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IDocument entity)
        {
            // The key is turned into text once, outside the queries, so each query compares the
            // column with a plain string parameter.
            var identifier = entity.Identifier.ToString();
            // Only subordinate documents of the Attachment content type are collected; other
            // documents with this top document are not touched here.
            var attachments = DataContext.Documents
                .Where(d => d.TopDocumentIdentifier == identifier && d.ContentType == (int)DocumentContentType.Attachment)
                .ToList();
            // The document's own row is loaded and the attachments appended, so every cleanup step
            // below covers both; ToList runs each query before the two lists are joined in memory.
            var documents = DataContext.Documents.Where(d => d.Identifier == identifier).ToList().Concat(attachments).ToList();

            // Only the attachment rows are marked here; the document's own row is not part of this
            // call.
            DataContext.Documents.DeleteAllOnSubmit(attachments);
            // Signatures are gathered first because each one can own a Store row, which has to be
            // marked through the signature before it is lost.
            var signatures = documents.SelectMany(d => d.Signatures).ToList();
            DataContext.Signatures.DeleteAllOnSubmit(signatures);
            // Three kinds of store links are removed: signature files, document files and
            // procuration files; a null link is filtered out first, so rows without a file are
            // skipped.
            DataContext.Stores.DeleteAllOnSubmit(signatures.Where(s => s.Store != null).Select(s => s.Store).ToList());
            DataContext.Stores.DeleteAllOnSubmit(documents.Where(d => d.Store != null).Select(d => d.Store).ToList());
            DataContext.Stores.DeleteAllOnSubmit(documents.Where(d => d.ProcurationStore != null).Select(d => d.ProcurationStore).ToList());
            // Tax lines, history records, attachment properties and reporting data of every
            // collected document are marked in the same submit.
            DataContext.Taxes.DeleteAllOnSubmit(documents.SelectMany(d => d.Taxes).ToList());
            DataContext.HistoryRecords.DeleteAllOnSubmit(documents.SelectMany(d => d.HistoryRecords).ToList());
            DataContext.AsAttachProperties.DeleteAllOnSubmit(documents.SelectMany(d => d.AsAttachProperties).ToList());
            DataContext.ReportingDatas.DeleteAllOnSubmit(documents.SelectMany(d => d.ReportingDatas).ToList());
        }

        protected override IDocumentBuilder GetBuilder(IDocument entity)
        {
            return new DocumentBuilder(entity);
        }

        protected override IDocument GetNewBusinessEntity()
        {
            // CreateNewExternalMigrated uses the same constructor with true; ordinary new
            // documents pass false.
            return new DocumentEntity(false, _logger);
        }

        /// <summary>
        /// The identifier is compared as a string because the table stores it as text.
        /// </summary>
        protected override Document Find(IDocument bEntity)
        {
            // The Guid is converted once so the lambda compares the column with a string
            // parameter.
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }

        /// <summary>
        /// Each filter that is set narrows the documents; unset filters are ignored.
        /// </summary>
        protected override IQueryable<Document> ExecuteQuery(TaxDataContext context, TaxDocumentQueryParam query)
        {
            // ReturnEmpty wins over every other setting: no filter, order or paging is applied and
            // no database query is built.
            if (query.ReturnEmpty == true)
                return Enumerable.Empty<Document>().AsQueryable();

            // Each block below adds another Where, and LINQ to SQL joins them with AND into one
            // statement.
            IQueryable<Document> q = context.Documents;

            // Any non-null list, even an empty one, adds this filter.
            if (query.Identifiers != null)
                q = q.Where(ExpressionExtensions.BuildContainsExpression<Document, string>(d => d.Identifier, query.Identifiers.ToList()));
            // Each nullable flag is compared with the condition, so true keeps the documents that
            // meet it and false keeps the rest; for example, IsTopDocument false keeps only rows
            // that have a TopDocumentIdentifier.
            if (query.WithRoute.HasValue)
                q = q.Where(d => (d.RouteID != null) == query.WithRoute.Value);
            if (query.IsTopDocument.HasValue)
                q = q.Where(d => (d.TopDocumentIdentifier == null) == query.IsTopDocument.Value);
            // WithFlag tests one bit of the Flags column rather than the whole value.
            if (query.IsWaiting.HasValue)
                q = q.Where(WithFlag(DocumentFlags.Waiting, query.IsWaiting.Value));
            // The parameter is spelled IsSyncronized and maps to the IsSynchronized column.
            if (query.IsSyncronized.HasValue)
                q = q.Where(d => d.IsSynchronized == query.IsSyncronized.Value);
            if (query.Viewed.HasValue)
                q = q.Where(d => d.Viewed == query.Viewed.Value);
            if (query.IsAnswered.HasValue)
                q = q.Where(d => d.IsAnswered == query.IsAnswered.Value);
            if (query.IsAttachment.HasValue)
                q = q.Where(d => (d.ContentType == (int)DocumentContentType.Attachment) == query.IsAttachment.Value);

            // A draft, as the document entity counts it: an unsigned, not waiting filing or
            // inventory of documents.
            if (query.IsDirty.HasValue)
            {
                // The enum values are copied into locals so the expression sends them to SQL as
                // constants.
                var waiting = (int)DocumentFlags.Waiting;
                // These content types count as drafts whenever the document is unsigned and not
                // waiting, whatever its name.
                var dirtyTypes = new[]
                {
                    (int)DocumentContentType.DeclarationXml, (int)DocumentContentType.DeclarationTxt,
                    (int)DocumentContentType.Declaration2Ndfl, (int)DocumentContentType.QueryXml,
                    (int)DocumentContentType.InfoRequest, (int)DocumentContentType.StatementXml
                };
                // An unsigned, not waiting row named ON_DOCNPNO... is a draft unless its type is
                // plain Document; the same row with type Document is not.
                var document = (int)DocumentContentType.Document;
                // The whole condition is compared with IsDirty, so IsDirty false returns its
                // complement: signed or waiting documents, and unsigned ones of other types and
                // names.
                q = q.Where(d => (!d.Signatures.Any() && (d.Flags & waiting) == 0
                                  && (dirtyTypes.Contains(d.ContentType)
                                      || d.OriginalName.StartsWith("ON_OPDOCNO")
                                      || (d.OriginalName.StartsWith("ON_DOCNPNO") && d.ContentType != document)))
                                 == query.IsDirty.Value);
            }

            if (query.IsXmlQuery.HasValue)
            {
                // Both query XML content types are treated as one kind here.
                var xmlQueries = new[] { (int)DocumentContentType.QueryXml, (int)DocumentContentType.QueryXmlV4 };
                q = q.Where(d => xmlQueries.Contains(d.ContentType) == query.IsXmlQuery.Value);
            }
            // ByKnd matches a document by its own form code or by the common form code of all its
            // subordinate documents.
            if (query.IsAcceptedLetter.HasValue)
                q = q.Where(ByKnd(context, AcceptedLetterKnd, query.IsAcceptedLetter.Value));
            if (query.IsRequirement.HasValue)
                q = q.Where(ByKnd(context, RequirementKnd, query.IsRequirement.Value));
            if (query.IsComplaint.HasValue)
                q = q.Where(ByKnd(context, ComplaintKnd, query.IsComplaint.Value));
            if (query.IsInfoRequest.HasValue)
                q = q.Where(ByKnd(context, InfoRequestKnd, query.IsInfoRequest.Value));

            // Outgoing documents not sent yet, or sent and still without the tax office's answer.
            if (query.IsProcessing.HasValue)
            {
                // Example: an outgoing row with the Sent bit set and AcceptState None is
                // processing; once its accept state changes, it is not, unless the Waiting bit is
                // set.
                var sent = (int)DocumentFlags.Sent;
                var waiting = (int)DocumentFlags.Waiting;
                var outgoing = (byte)Direction.Outgoing;
                var none = (int)DocumentAcceptState.None;
                q = q.Where(d => (d.Direction == outgoing
                                  && ((d.Flags & waiting) != 0 || ((d.Flags & sent) != 0 && d.AcceptState == none)))
                                 == query.IsProcessing.Value);
            }

            // Outgoing documents that are not drafts and have not been sent.
            if (query.IsReadyToSend.HasValue)
                q = q.Where(ReadyToSend(query.IsReadyToSend.Value));

            // Sent, but the tax office has not confirmed receiving it.
            if (query.IsMaling.HasValue)
            {
                // A row counts only while its Sent bit is set and TaxDepartmentConfirmDate is
                // still null.
                var sent = (int)DocumentFlags.Sent;
                q = q.Where(d => ((d.Flags & sent) != 0 && d.TaxDepartmentConfirmDate == null) == query.IsMaling.Value);
            }

            // Sent documents with both the delivery and the reception confirmation.
            if (query.IsOutgoingConfirmation.HasValue)
            {
                // Only the outgoing direction can match, so every incoming document falls into the
                // false side.
                var outgoing = (byte)Direction.Outgoing;
                q = q.Where(d => (d.Direction == outgoing && d.PostServerConfirmDate != null && d.TaxDepartmentConfirmDate != null)
                                 == query.IsOutgoingConfirmation.Value);
            }

            // Letters and requirements: incoming ones not processed (or rejected), outgoing ones
            // ready to send (or failed).
            if (query.IsProcessingLetterOrRequirement.HasValue)
            {
                // The ternary becomes a SQL CASE: incoming rows are judged by their accept state
                // and outgoing rows by the Dirty and Sent bits, which must both be clear.
                var incoming = (byte)Direction.Incoming;
                var none = (int)DocumentAcceptState.None;
                // Dirty and Sent are combined into one mask, so a single AND tests both bits.
                var notSent = (int)(DocumentFlags.Dirty | DocumentFlags.Sent);
                q = q.Where(d => ((d.Knd == AcceptedLetterKnd || d.Knd == RequirementKnd)
                                  && (d.Direction == incoming ? d.AcceptState == none : (d.Flags & notSent) == 0))
                                 == query.IsProcessingLetterOrRequirement.Value);
            }
            if (query.IsRejectedLetterOrRequirement.HasValue)
            {
                // Incoming rows count when their accept state is Rejected, and outgoing rows when
                // the Error bit is set.
                var incoming = (byte)Direction.Incoming;
                var rejected = (int)DocumentAcceptState.Rejected;
                var error = (int)DocumentFlags.Error;
                q = q.Where(d => ((d.Knd == AcceptedLetterKnd || d.Knd == RequirementKnd)
                                  && (d.Direction == incoming ? d.AcceptState == rejected : (d.Flags & error) != 0))
                                 == query.IsRejectedLetterOrRequirement.Value);
            }

            // The form-code list is used as given and is not copied into an array.
            if (query.KndCollection != null)
                q = q.Where(ExpressionExtensions.BuildContainsExpression<Document, string>(d => d.Knd, query.KndCollection));
            if (query.PeriodCodes != null)
            {
                // The list is held in a local so Contains becomes an SQL IN over its values.
                var periods = query.PeriodCodes;
                // A document matches if at least one of its tax rows has one of the period codes.
                q = q.Where(d => d.Taxes.Any(t => periods.Contains(t.Order693PeriodCode)));
            }
            // Year, correction number and period are tested by separate Any calls, so each can be
            // met by a different tax row of the same document.
            if (query.Year.HasValue)
                q = q.Where(d => d.Taxes.Any(t => t.Year == query.Year.Value));
            if (query.CorrectionNumber.HasValue)
                q = q.Where(d => d.Taxes.Any(t => t.CorrectionNumber == query.CorrectionNumber.Value));
            if (query.Version.HasValue)
                q = q.Where(d => d.Version == query.Version.Value);
            if (query.UserLogin != null)
                q = q.Where(d => d.UserLogin == query.UserLogin);
            // The comment is matched as a substring of Description, and RequirementNumber below
            // searches the same column.
            if (query.Comment != null)
                q = q.Where(d => d.Description.Contains(query.Comment));

            // The type of the document by its name, or a requirement whose attachments have one of
            // the given form codes.
            if (query.Description != null)
            {
                // A null list is replaced by an empty array so Contains still translates; with no
                // codes, only the name match can keep a document.
                var attachmentKnds = query.AttachmentsKndsForDescription ?? new string[0];
                // The second branch is a correlated subquery over the documents whose top document
                // is the current row.
                q = q.Where(d => d.Name.Contains(query.Description)
                                 || context.Documents.Any(a => a.TopDocumentIdentifier == d.Identifier && attachmentKnds.Contains(a.Knd)));
            }

            if (query.InitialDocumentIdentifier != null)
                q = q.Where(d => d.InitialDocumentIdentifier == query.InitialDocumentIdentifier);
            if (query.RequirementNumber != null)
                q = q.Where(d => d.Description.Contains(query.RequirementNumber));
            if (query.OriginalName != null)
                q = q.Where(d => d.OriginalName == query.OriginalName);
            // The region code is matched as a prefix of the route's tax office code, and the tax
            // code below as the whole code.
            if (query.RegionCode != null)
                q = q.Where(d => d.Route.TaxCode.StartsWith(query.RegionCode));
            if (query.TaxCode != null)
                q = q.Where(d => d.Route.TaxCode == query.TaxCode);
            if (query.Kpp != null)
                q = q.Where(d => d.Route.Kpp == query.Kpp);
            // Enum parameters are cast to the int or byte column types before comparing.
            if (query.AcceptState.HasValue)
                q = q.Where(d => d.AcceptState == (int)query.AcceptState.Value);
            if (query.Direction.HasValue)
                q = q.Where(d => d.Direction == (byte)query.Direction.Value);

            if (query.RelatedWithMessage != null)
            {
                // Related message and top document are given as entities; only their identifiers,
                // as text, reach the query.
                var message = query.RelatedWithMessage.Identifier.ToString();
                q = q.Where(d => d.RelatedMessageIdentifier == message);
            }
            if (query.RelatedForDocument != null)
            {
                var top = query.RelatedForDocument.Identifier.ToString();
                q = q.Where(d => d.TopDocumentIdentifier == top);
            }
            // Matches subordinate documents of any of the listed top documents.
            if (query.RelatedForDocumentsIdentifiers != null)
                q = q.Where(ExpressionExtensions.BuildContainsExpression<Document, string>(d => d.TopDocumentIdentifier, query.RelatedForDocumentsIdentifiers));
            if (query.ByTaxRouteIdentifier.HasValue)
            {
                var route = query.ByTaxRouteIdentifier.Value.ToString();
                q = q.Where(d => d.Route.Identifier == route);
            }
            // Route Guids are converted to text to match the stored column.
            if (query.ByTaxRoutesIdentifiers != null)
                q = q.Where(ExpressionExtensions.BuildContainsExpression<Document, string>(d => d.Route.Identifier, query.ByTaxRoutesIdentifiers.Select(r => r.ToString())));
            if (query.RelatedConnectionsIdentifiers != null)
                q = q.Where(ExpressionExtensions.BuildContainsExpression<Document, string>(d => d.Route.Connection.Identifier, query.RelatedConnectionsIdentifiers));
            if (query.CompaniesIdentifiers != null)
                q = q.Where(ExpressionExtensions.BuildContainsExpression<Document, string>(d => d.Route.Connection.Company.Identifier, query.CompaniesIdentifiers));

            if (query.DocumentContentTypes != null)
            {
                // The enum values are turned into an int array before the query, so the Contains
                // becomes an IN over ints.
                var types = query.DocumentContentTypes.Select(t => (int)t).ToArray();
                q = q.Where(d => types.Contains(d.ContentType));
            }
            if (query.OnlyTopDocContentTypes != null)
            {
                var types = query.OnlyTopDocContentTypes.Select(t => (int)t).ToArray();
                // Unlike DocumentContentTypes, this also drops every subordinate document.
                q = q.Where(d => d.TopDocumentIdentifier == null && types.Contains(d.ContentType));
            }
            if (query.TopDocContentType.HasValue)
            {
                var type = (int)query.TopDocContentType.Value;
                // Keeps subordinate documents whose top document row has the given content type;
                // top documents themselves never match.
                q = q.Where(d => context.Documents.Any(t => t.Identifier == d.TopDocumentIdentifier && t.ContentType == type));
            }

            // Both restriction collections are enumerated without a null check, so they must not
            // be null; each entry adds its own Where, so a GreaterThan and a StrongLessThan entry
            // together give a half-open range.
            foreach (var restriction in query.CreationDateRestrictions)
                q = q.Where(DateRestriction(d => d.CreationDate, restriction.Key, restriction.Value));
            foreach (var restriction in query.SentReceiveDateDateRestrictions)
                q = q.Where(DateRestriction(d => d.SentReceiveDate, restriction.Key, restriction.Value));

            IOrderedQueryable<Document> ordered;
            // SentReceiveDate falls back to CreationDate, so an unsent document sorts among sent
            // ones by its creation date, and creation date breaks ties.
            if (query.OrderBySendAndCreationDate.HasValue)
                ordered = query.OrderBySendAndCreationDate.Value == OrderBy.Asc
                    ? q.OrderBy(d => d.SentReceiveDate ?? d.CreationDate).ThenBy(d => d.CreationDate)
                    : q.OrderByDescending(d => d.SentReceiveDate ?? d.CreationDate).ThenByDescending(d => d.CreationDate);
            else if (query.OrderByCreationDate.HasValue)
                ordered = query.OrderByCreationDate.Value == OrderBy.Asc
                    ? q.OrderBy(d => d.CreationDate)
                    : q.OrderByDescending(d => d.CreationDate);
            else
                ordered = q.OrderBy(d => d.ID);

            // ID as the last key gives rows with equal dates a fixed order, so consecutive pages
            // neither repeat nor skip rows.
            IQueryable<Document> result = ordered.ThenBy(d => d.ID);
            // A missing, zero or negative skip count skips nothing; a missing or negative take
            // count takes everything.
            if (query.SkipCount.HasValue && query.SkipCount.Value > 0)
                result = result.Skip(query.SkipCount.Value);
            // A take count of zero passes through to Take(0) and gives an empty result.
            if (query.TakeCount.HasValue && query.TakeCount.Value >= 0)
                result = result.Take(query.TakeCount.Value);
            return result;
        }

        #endregion

        #region IDocumentRepository

        /// <summary>
        /// The top document (one without a top document of its own) sent or received in the
        /// message; null, or an exception when asked, if there is none.
        /// </summary>
        public IDocument GetTopDocumentFor(IMessage message, bool throwIfNotFound = true)
        {
            var messageIdentifier = message.Identifier.ToString();
            // The message identifier is compared as text, and only documents without a top
            // document qualify.
            var document = DataContext.Documents.FirstOrDefault(d => d.RelatedMessageIdentifier == messageIdentifier && d.TopDocumentIdentifier == null);
            if (document == null)
            {
                if (throwIfNotFound)
                    throw new InvalidOperationException(string.Format("Не найден документ сообщения {0}", messageIdentifier));
                return null;
            }
            return ConfigureBeforeReturn(GetMapper().MapStorageToBusines(document));
        }

        /// <summary>
        /// Form codes (of the pairs given) that the connection sent on or after the date paired
        /// with each.
        /// </summary>
        public IEnumerable<string> GetSendedReports(IEnumerable<TORDALOR.Utility.Misc.Tuple<string, DateTime>> reportsToFind, string connectionIdentifier)
        {
            IEnumerable<string> result;
            // The map is built for every connection and then one entry is picked; a connection
            // that sent none of the forms gets an empty sequence, not null.
            return GetSendedReports(reportsToFind).TryGetValue(connectionIdentifier, out result) ? result : Enumerable.Empty<string>();
        }

        /// <summary>
        /// For each connection, the form codes (of the pairs given) sent on or after the date
        /// paired with each.
        /// </summary>
        public IDictionary<string, IEnumerable<string>> GetSendedReports(IEnumerable<TORDALOR.Utility.Misc.Tuple<string, DateTime>> reportsToFind)
        {
            var sent = (int)DocumentFlags.Sent;
            var outgoing = (byte)Direction.Outgoing;
            var found = new List<KeyValuePair<string, string>>();
            // One query runs per pair, and each returns the distinct connections that sent that
            // form code on or after that pair's date.
            foreach (var report in reportsToFind)
            {
                var knd = report.First;
                var from = report.Second;
                // A row with a null SentReceiveDate fails the comparison in SQL and is not
                // counted.
                found.AddRange(DataContext.Documents
                    .Where(d => d.Knd == knd && d.Direction == outgoing && (d.Flags & sent) != 0 && d.SentReceiveDate >= from)
                    .Select(d => d.Route.Connection.Identifier)
                    .Distinct()
                    .ToList()
                    .Select(c => new KeyValuePair<string, string>(c, knd)));
            }
            // Example: pairs (A, d1) and (A, d2) can both find connection X, and Distinct keeps A
            // once in X's list.
            return found
                .GroupBy(f => f.Key, f => f.Value)
                .ToDictionary(g => g.Key, g => (IEnumerable<string>)g.Distinct().ToList());
        }

        public IEnumerable<string> GetExistingDocumentsIdentifiers(IEnumerable<string> identifiers)
        {
            // The input is enumerated once, so the batches below do not enumerate the caller's
            // sequence again.
            var all = identifiers.ToList();
            var result = new List<string>();
            // Example: 4500 identifiers give parts of 2000, 2000 and 500, which means three
            // queries.
            for (int index = 0; index < all.Count; index += BatchSize)
            {
                var part = all.Skip(index).Take(BatchSize).ToList();
                // Only identifiers that have a stored row come back.
                result.AddRange(DataContext.Documents.Where(d => part.Contains(d.Identifier)).Select(d => d.Identifier).ToList());
            }
            return result;
        }

        public IEnumerable<TaxRouteDocsCountInfo> GetDocumentsCountByRoutes(TaxDocumentQueryParam query)
        {
            // Splitting happens only above BatchSize; each part holds at most BatchSize routes, so
            // the recursive call takes the single-query path.
            if (query.ByTaxRoutesIdentifiers != null && query.ByTaxRoutesIdentifiers.Length > BatchSize)
            {
                var result = new List<TaxRouteDocsCountInfo>();
                var routes = query.ByTaxRoutesIdentifiers;
                for (int index = 0; index < routes.Length; index += BatchSize)
                {
                    var part = query;
                    part.ByTaxRoutesIdentifiers = routes.Skip(index).Take(BatchSize).ToArray();
                    result.AddRange(GetDocumentsCountByRoutes(part));
                }
                return result;
            }

            // Documents without a route are dropped, and the counts are grouped by the route's
            // text identifier in SQL.
            return ExecuteQuery(DataContext, query)
                .Where(d => d.Route != null)
                .GroupBy(d => d.Route.Identifier)
                .Select(g => new { Route = g.Key, Count = g.LongCount() })
                .ToList()
                .Select(g => new TaxRouteDocsCountInfo { RouteIdentifier = new Guid(g.Route), DocumentsCount = g.Count })
                .ToList();
        }

        public IEnumerable<AttachName> GetAttachmentsNamesForDocument(Guid documentIdentifier, int takeCount)
        {
            var identifier = documentIdentifier.ToString();
            var attachment = (int)DocumentContentType.Attachment;
            var docNumber = AttachmentParam.DocNumber;
            var docDate = AttachmentParam.DocDate;
            // Attachments come in ID order, and only the first takeCount rows are loaded.
            return DataContext.Documents
                .Where(d => d.TopDocumentIdentifier == identifier && d.ContentType == attachment)
                .OrderBy(d => d.ID)
                .Take(takeCount)
                .ToList()
                .Select(d => new AttachName
                {
                    AttachOriginalName = d.OriginalName,
                    DocumentNumber = d.AsAttachProperties.Where(p => p.Type == docNumber).Select(p => Convert.ToString(p.Data)).FirstOrDefault(),
                    CreationDate = d.AsAttachProperties.Where(p => p.Type == docDate).Select(p => FormatDate(p.Data)).FirstOrDefault()
                })
                .ToList();
        }

        public IEnumerable<string> GetDocumentsIdentifiers(TaxDocumentQueryParam query)
        {
            // Uses the same filters, order and paging as ExecuteQuery, but loads only the
            // identifiers.
            return ExecuteQuery(DataContext, query).Select(d => d.Identifier).ToList();
        }

        public IEnumerable<TaxAttachInfo> GetAttachmentsInfo(TaxDocumentQueryParam query)
        {
            // Uses the same filters, order and paging, but loads only identifier, original name
            // and form code.
            return ExecuteQuery(DataContext, query)
                .Select(d => new TaxAttachInfo { Identifier = d.Identifier, OriginalName = d.OriginalName, Knd = d.Knd })
                .ToList();
        }

        /// <summary>
        /// A placeholder for a document still to come in the exchange of <paramref name="document"/>
        /// (a status or an answer): it waits, belongs to the same route and has the document as its
        /// top document.
        /// </summary>
        public IDocument CreateWaitingFakeDocument(IDocument document, DocumentContentType ctype, Direction direction)
        {
            // Nothing is stored here; the entity is only built and returned to the caller.
            var fake = GetNewBusinessEntity();
            fake.Identifier = Guid.NewGuid();
            fake.CreationDate = DateTime.Now;
            // Name and OriginalName are set to empty strings, not left null.
            fake.Name = string.Empty;
            fake.OriginalName = string.Empty;
            fake.ContentType = ctype;
            fake.Direction = direction;
            fake.IsWaiting = true;
            fake.TopDocument = document;
            fake.RelatedRoute = document.RelatedRoute;
            // The initial document identifier is copied so the placeholder joins the same chain of
            // documents.
            fake.InitialDocumentIdentifier = document.InitialDocumentIdentifier;
            return fake;
        }

        public void SetViewed(TaxDocumentQueryParam query)
        {
            // Only rows not yet viewed are loaded, so the context tracks changes on those rows
            // alone; the changes stay pending until the context is submitted.
            foreach (var document in ExecuteQuery(DataContext, query).Where(d => !d.Viewed).ToList())
                document.Viewed = true;
        }

        public IDocumentBuilder CreateNewExternalMigrated()
        {
            // Unlike GetNewBusinessEntity, the entity is created with true and handed straight to
            // a builder.
            return GetBuilder(new DocumentEntity(true, _logger));
        }

        /// <summary>
        /// Marks every document of the connection as not synchronised, so the next
        /// synchronisation sends them again.
        /// </summary>
        public void ResetExchangesSyncState(IConnection connection)
        {
            var identifier = connection.Identifier.ToString();
            // Only rows that are currently synchronised are loaded and reset.
            foreach (var document in DataContext.Documents.Where(d => d.Route.Connection.Identifier == identifier && d.IsSynchronized).ToList())
                document.IsSynchronized = false;
        }

        /// <summary>
        /// Whether the stored document was saved by another session since this one read it.
        /// </summary>
        public bool SessionIsChanged(IDocument document)
        {
            var identifier = document.Identifier.ToString();
            // Only the session column of the row is read, not the whole document.
            var stored = DataContext.Documents.Where(d => d.Identifier == identifier).Select(d => d.SessionIdentifier).FirstOrDefault();
            // A missing row or a null stored session gives false; example: stored session A and
            // document session B give true.
            return stored != null && stored != document.SessionIdentifier;
        }

        /// <summary>
        /// Writes what sending changes: the message flags, the transfer's remote number and, when
        /// the message carries a document, its send date and synchronisation mark.
        /// </summary>
        public void SaveAfterSend(IDocument document, IMessage message, ITransfer transfer)
        {
            var messageIdentifier = message.Identifier.ToString();
            // First throws when the message or transfer row is missing, so both must exist, while
            // the document is optional.
            DataContext.Messages.First(m => m.Identifier == messageIdentifier).Flags = message.Flags;

            var transferIdentifier = transfer.Identifier.ToString();
            DataContext.Transfers.First(t => t.Identifier == transferIdentifier).RemoteTransferID = transfer.RemoteTransferId;

            if (document != null)
            {
                var documentIdentifier = document.Identifier.ToString();
                var stored = DataContext.Documents.First(d => d.Identifier == documentIdentifier);
                stored.SentReceiveDate = document.SentReceiveDate;
                stored.IsSynchronized = document.IsSynchronized;
            }
        }

        public void SetAttachmentsKnd(IEnumerable<TaxAttachInfo> attachments)
        {
            // ToDictionary throws if two attachments share an identifier.
            var knds = attachments.ToDictionary(a => a.Identifier, a => a.Knd);
            var identifiers = knds.Keys.ToList();
            for (int index = 0; index < identifiers.Count; index += BatchSize)
            {
                var part = identifiers.Skip(index).Take(BatchSize).ToList();
                // Each loaded row takes its form code from the map by its own identifier.
                foreach (var document in DataContext.Documents.Where(d => part.Contains(d.Identifier)).ToList())
                    document.Knd = knds[document.Identifier];
            }
        }

        #endregion

        private static Expression<Func<Document, bool>> WithFlag(DocumentFlags flag, bool isSet)
        {
            var code = (int)flag;
            // Example: Waiting with isSet false keeps the rows whose Waiting bit is 0, whatever
            // their other bits are.
            return d => ((d.Flags & code) != 0) == isSet;
        }

        private static Expression<Func<Document, bool>> ReadyToSend(bool isReady)
        {
            var notReady = (int)(DocumentFlags.Dirty | DocumentFlags.Sent);
            var outgoing = (byte)Direction.Outgoing;
            // Incoming documents never count as ready, so isReady false returns them along with
            // the dirty and sent outgoing ones.
            return d => (d.Direction == outgoing && (d.Flags & notReady) == 0) == isReady;
        }

        /// <summary>
        /// Documents with the form code, or whose subordinate documents all have it.
        /// </summary>
        private static Expression<Func<Document, bool>> ByKnd(TaxDataContext context, string knd, bool matches)
        {
            // The Any check is needed because All over no rows is true; without it, every document
            // without subordinates would match any form code.
            return d => (d.Knd == knd
                         || (context.Documents.Any(c => c.TopDocumentIdentifier == d.Identifier)
                             && context.Documents.Where(c => c.TopDocumentIdentifier == d.Identifier).All(c => c.Knd == knd)))
                        == matches;
        }

        /// <summary>
        /// A document without the date never satisfies the restriction.
        /// </summary>
        private static Expression<Func<Document, bool>> DateRestriction<TDate>(Expression<Func<Document, TDate>> date, Relation relation, DateTime value)
        {
            var body = date.Body;
            // The bound is typed as TDate, so a nullable date column is compared through lifted
            // operators, and a null date gives false.
            var bound = Expression.Constant(value, typeof(TDate));
            Expression compare;
            switch (relation)
            {
                // Strong relations map to strict comparisons, and the plain GreaterThan and
                // LessThan include the bound.
                case Relation.StrongGreaterThan:
                    compare = Expression.GreaterThan(body, bound);
                    break;
                case Relation.StrongLessThan:
                    compare = Expression.LessThan(body, bound);
                    break;
                case Relation.GreaterThan:
                    compare = Expression.GreaterThanOrEqual(body, bound);
                    break;
                case Relation.LessThan:
                    compare = Expression.LessThanOrEqual(body, bound);
                    break;
                // Any other relation value is treated as equality.
                default:
                    compare = Expression.Equal(body, bound);
                    break;
            }
            // The original lambda's parameter is reused, so the body taken from it stays bound to
            // the same document.
            return Expression.Lambda<Func<Document, bool>>(compare, date.Parameters[0]);
        }

        /// <summary>
        /// Attachment dates are kept as dates or as text; both give yyyyMMdd.
        /// </summary>
        private static string FormatDate(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyyMMdd");
            // Values that are not DateTime are converted to text unchanged.
            return Convert.ToString(value);
        }
    }
}
