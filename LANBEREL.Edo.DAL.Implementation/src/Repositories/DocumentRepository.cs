/*
 * Stores and queries electronic-exchange documents through a LINQ to SQL data context, mapping
 * storage rows to IDocument business entities through a mapper the base repository obtains.
 * ExecuteQuery turns an EdoDocumentQueryParam into one filtered, ordered and paged IQueryable.
 * SetViewed and GetDocsIdentifiers both reuse it: SetViewed embeds its translated SQL in a raw
 * UPDATE, and GetDocsIdentifiers projects identifiers from it. The other members look documents up
 * by their string identifier, queue dependent rows for deletion, or read attachment status and the
 * main document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Edo.DAL.Repositories;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.ExpressionExtensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Implementation.Repositories
{
    /// <summary>
    /// Plugs document-specific pieces into the generic base: the builder, a new empty entity, the
    /// storage lookup, the query translation and the extra deletions run when a document is
    /// removed.
    /// </summary>
    internal class DocumentRepository : BaseLTSqlQObjRepository<IDocument, Content.DataContext.Document, IDocumentBuilder, EdoDataContext, EdoDocumentQueryParam>, IDocumentRepository
    {
        /// <summary>
        /// The four constructors differ only in whether the mapper comes from a factory function or
        /// a GetMapperDelegate, and whether an existing EdoDataContext is supplied; each passes its
        /// arguments straight to the base.
        /// </summary>
        public DocumentRepository(Func<EdoDataContext, IRepositoryMapper<IDocument, Content.DataContext.Document>> mapperGenerator) : base(mapperGenerator)
        { }

        public DocumentRepository(Func<EdoDataContext, IRepositoryMapper<IDocument, Content.DataContext.Document>> mapperGenerator, EdoDataContext context) : base(mapperGenerator, context)
        { }

        public DocumentRepository(GetMapperDelegate<EdoDataContext, IDocument, Content.DataContext.Document> getMapperDelegate)
            : base(getMapperDelegate)
        { }

        public DocumentRepository(GetMapperDelegate<EdoDataContext, IDocument, Content.DataContext.Document> getMapperDelegate, EdoDataContext context)
            : base(getMapperDelegate, context)
        { }

        /// <summary>
        /// Sets the Viewed bit on every document the query selects and returns the affected row
        /// count. It builds the same query ExecuteQuery produces, takes its SQL text and parameters
        /// from LINQ to SQL, and runs a raw UPDATE instead of loading entities. As a result, rows
        /// the context has already loaded are not refreshed by this call.
        /// </summary>
        public int SetViewed(EdoDocumentQueryParam query)
        {
            // ExecuteQuery applies all filters, ordering and paging, so the SELECT text below
            // already holds every condition of the query.
            var set = this.ExecuteQuery(DataContext, query);
            // GetCommand exposes the parameterised command LINQ to SQL would send. Its parameter
            // values are needed because the SELECT text refers to them by name only.
            var parameters = DataContext.GetCommand(set).Parameters;
            var p = new List<object>();
            // The loop keeps the collection's order, which matches the @p0, @p1 numbering in the
            // SQL text.
            foreach (System.Data.SqlClient.SqlParameter parameter in parameters)
            {
                p.Add(parameter.Value);
            }

            // For a LINQ to SQL query, ToString returns the translated SELECT statement with
            // parameter placeholders instead of literal values.
            string selectCommand = set.ToString();
            // The UPDATE matches rows by ID against the whole translated SELECT, used as a derived
            // table, so a TOP or row-number clause in it still limits which rows are updated.

            // SQL Server rejects ORDER BY in a derived table without TOP, so the trailing ordering
            // added by ExecuteQuery is cut off unless TOP is present. Skip/Take clauses are not
            // removed, so paging in the query changes what gets updated.
            var orderPosition = selectCommand.LastIndexOf("ORDER BY");
            if (orderPosition > -1 && !selectCommand.TrimStart().StartsWith("SELECT TOP"))
                selectCommand = selectCommand.Substring(0, orderPosition);

            // The bitwise OR only adds the Viewed bit and keeps any other flags. For example, a
            // row with Flags 1 ends up with Flags 1 | Viewed, and a row that already has the bit
            // keeps the same value, although it is still counted as updated.
            string updateCommand = string.Format("UPDATE t0 SET t0.Flags = (t0.Flags | {0}) FROM [dbo].[Edo_Document] AS [t0] WHERE [t0].[ID] IN (SELECT [q].[ID] FROM ({1}) AS [q])", ((int)DocumentFlags.Viewed).ToString(), selectCommand);

            // Parameter values are passed in the order GetCommand produced them. The SELECT text
            // still names them @p0, @p1 and so on, which ExecuteCommand binds by position. The
            // return value is the number of rows updated.
            return DataContext.ExecuteCommand(updateCommand, p.ToArray());
        }

        /// <summary>
        /// Returns the attachment status of each stored document whose identifier is in the list.
        /// Identifiers are compared as strings in Guid.ToString's default hyphenated form, so
        /// stored values must use that same form to match. An input with duplicates still yields
        /// each matching document once, and identifiers with no row are left out of the result.
        /// </summary>
        public IEnumerable<AttachmentShortInfo> GetAttachmentsInfos(IEnumerable<Guid> byIdentifiers)
        {
            // The array is materialised first so that Contains can be translated into an SQL IN
            // list.
            var identifiers = byIdentifiers.Select(i => i.ToString()).ToArray();

            var qry = from d in DataContext.Documents
                      where identifiers.Contains(d.Identifier)
                      select d;

            // Only the two needed columns are fetched. ToArray runs the query, so the enum cast
            // and the Guid parsing below happen in memory rather than in SQL.
            return (from d in qry.Select(d => new { Identifier = d.Identifier, AttachStatus = d.AttachmentStatus }).ToArray()
                    select new AttachmentShortInfo
                                   {
                                       AttachmentStatus = (AttachmentStatus)d.AttachStatus,
                                       Identifier = new Guid(d.Identifier)
                                   }).ToArray();
        }

        /// <summary>
        /// Returns the string identifiers of the documents the query selects, with the same
        /// filters, order and paging as ExecuteQuery.
        /// </summary>
        public IEnumerable<string> GetDocsIdentifiers(EdoDocumentQueryParam query)
        {
            IQueryable<Content.DataContext.Document> qry = ExecuteQuery(DataContext, query);
            // ToArray runs the query immediately, so the result does not depend on the context
            // after this method returns.
            return qry.Select(d => d.Identifier).ToArray();
        }

        /// <summary>
        /// Called by the base during deletion to queue the rows that hang off the document. It
        /// queues the document's signatures, then each related document's signatures and message
        /// (with that message's related messages), then the related documents themselves, and
        /// finally the document's own message and its related messages. The document row itself is
        /// not queued here. Nothing is deleted until the context submits its changes.
        /// </summary>
        protected override void AdditionalActionsWhenDeleting(IDocument entity)
        {
            // The stored row is found by string identifier, in the same way as Find, so that its
            // navigation sets can be read.
            var savedDoc = DataContext.Documents.FirstOrDefault(e => e.Identifier == entity.Identifier.ToString());

            // ToList copies the signature set before it is handed over to be queued for deletion.
            DataContext.Signatures.DeleteAllOnSubmit(savedDoc.Signatures.ToList());

            foreach (var relatedDoc in savedDoc.RelatedDocuments)
            {
                DataContext.Signatures.DeleteAllOnSubmit(relatedDoc.Signatures.ToList());

                if (relatedDoc.Message != null)
                {
                    // Related messages are queued before the message they point to.
                    DataContext.Messages.DeleteAllOnSubmit(relatedDoc.Message.RelatedMessages.ToArray());
                    DataContext.Messages.DeleteOnSubmit(relatedDoc.Message);
                }
            }

            // Related documents are queued only after their own signatures and messages have been
            // queued in the loop above.
            DataContext.Documents.DeleteAllOnSubmit(savedDoc.RelatedDocuments.ToList());
            
            if(savedDoc.Message != null)
            {
                DataContext.Messages.DeleteAllOnSubmit(savedDoc.Message.RelatedMessages.ToArray());
                DataContext.Messages.DeleteOnSubmit(savedDoc.Message);
            }
        }

        /// <summary>
        /// The builder wraps the given entity; the base uses it when filling the business entity.
        /// </summary>
        protected override IDocumentBuilder GetBuilder(IDocument entity)
        {
            return new DocumentBuilder(entity);
        }

        /// <summary>
        /// Gives the base an empty concrete entity to fill from a storage row.
        /// </summary>
        protected override IDocument GetNewBusinessEntity()
        {
            return new DocumentEntity();
        }

        /// <summary>
        /// Builds the document query from the parameters. Each block runs only when its parameter
        /// is set, and each adds a Where, so the active filters are ANDed together. The reusable
        /// predicates below are expression trees, not delegates, so their And, Or and Not
        /// combinations are translated into one SQL condition rather than run in memory. The result
        /// is ordered by ID, optionally by creation date, then skipped and taken as the paging
        /// parameters say.
        /// </summary>
        protected override IQueryable<Content.DataContext.Document> ExecuteQuery(EdoDataContext context, EdoDocumentQueryParam query)
        {
            var qry = context.Documents.AsQueryable();

            // These byte codes are compared with the Type, Status and Direction columns of
            // exchanges and transactions. The names are the only description they have here, so
            // any change must match the stored data.
            const byte tranDirectionIn = 0;
            const byte tranDirectionOut = 1;
            const byte tranStatusCommited = 3;
            const byte tranStatusOpt = 5;
            const byte tranStatusCreated = 1;
            const byte letterType = 2;
            const byte letterTranType = 11;
            const byte invType = 1;
            const byte outerInvType = 8;
            const byte invTranType = 1;
            const byte clarificationTransactionType = 9;
            const byte confirmTransactionType = 6;
            const byte noteRecTranType = 16;
            const byte sendConfirmTranType = 4;
            const byte invitationExType = 64;
            const byte invitationTranType = 48;
            const byte acceptInvitationTranType = 49;
            const byte rejectInvitationTranType = 50;
            const byte torgExType = 16;
            const byte torgTranType = 38;
            const byte titleBuerTranType = 43;
            const byte titleCustomerTranType = 42;
            const byte noteConfirmTorgDocTranType = 41;
            const byte errorTranType = 36;
            const int sendReadyFlag = 4;

            // Letter tests look at the document's own exchange, while the related-letter test
            // looks at the exchange of its main document. IsLetterOrRelated accepts either case.
            Expression<Func<Content.DataContext.Document, bool>> IsLetter = d => d.Transaction != null && d.Transaction.DocumentExchange.Type == letterType;
            Expression<Func<Content.DataContext.Document, bool>> IsRelatedLetter =
                d => d.MainDocument != null && d.MainDocument.Transaction != null && d.MainDocument.Transaction.DocumentExchange.Type == letterType;

            Expression<Func<Content.DataContext.Document, bool>> IsLetterOrRelated = IsLetter.Or(IsRelatedLetter);
            // An invoice is a top-level document, one with no main document, whose exchange type
            // is invType or outerInvType.
            Expression<Func<Content.DataContext.Document, bool>> IsInvioce = d => d.Transaction != null && (d.Transaction.DocumentExchange.Type == invType || d.Transaction.DocumentExchange.Type == outerInvType) && d.MainDocument == null;
            // The send and receive tests below are flipped pairs. Each checks for a transaction of
            // one type in one direction, so a document can satisfy both tests or neither,
            // depending on which transactions its exchange has.
            Expression<Func<Content.DataContext.Document, bool>> InvoiceIsSend =
                d => d.MainDocument.Transaction.DocumentExchange.Transactions.Any(t => t.Type == letterTranType && t.Direction == tranDirectionOut);
            Expression<Func<Content.DataContext.Document, bool>> InvoiceIsNotSend =
                d => d.MainDocument.Transaction.DocumentExchange.Transactions.Any(t => t.Type == letterTranType && t.Direction == tranDirectionIn);

            Expression<Func<Content.DataContext.Document, bool>> InvoiceIsReceived =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == invTranType && t.Direction == tranDirectionIn);
            Expression<Func<Content.DataContext.Document, bool>> InvoiceIsNotReceived =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == invTranType && t.Direction == tranDirectionOut);

            Expression<Func<Content.DataContext.Document, bool>> IsConfirmed =
                d => d.MainDocument.Transaction.DocumentExchange.Transactions.Any(t => t.Type == noteRecTranType && t.Status == tranStatusCommited);
            Expression<Func<Content.DataContext.Document, bool>> IsConfirmationPossible =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == noteRecTranType);

            // These two dispatch tests hold only when exactly one transaction in the exchange has
            // the committed or created status; zero, or two or more, fail.
            Expression<Func<Content.DataContext.Document, bool>> IsDispatchLetter =
                d => d.MainDocument.Transaction.DocumentExchange.Transactions.Count(t => t.Status == tranStatusCommited || t.Status == tranStatusCreated) == 1;
            Expression<Func<Content.DataContext.Document, bool>> IsDispatchInvoice =
                d => d.Transaction.DocumentExchange.Transactions.Count(t => t.Status == tranStatusCommited || t.Status == tranStatusCreated) == 1;
            // Checks the sendReadyFlag bit on the document's message or on its main document's
            // message.
            Expression<Func<Content.DataContext.Document, bool>> HasSendFlag = d => (d.Message.Flags & sendReadyFlag) != 0 || (d.MainDocument.Message.Flags & sendReadyFlag) != 0;

            // The inactive tests hold when every transaction in the exchange is committed or at
            // the tranStatusOpt status; an exchange with no transactions also counts as inactive.
            Expression<Func<Content.DataContext.Document, bool>> InvoiceInactive =
                d => !d.MainDocument.Transaction.DocumentExchange.Transactions.Any(t => t.Status != tranStatusCommited && t.Status != tranStatusOpt);

            Expression<Func<Content.DataContext.Document, bool>> InvoiceFromMeInactive =
                d => !d.Transaction.DocumentExchange.Transactions.Any(t => t.Status != tranStatusCommited && t.Status != tranStatusOpt);

            Expression<Func<Content.DataContext.Document, bool>> HasClarTran = d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == clarificationTransactionType);

            Expression<Func<Content.DataContext.Document, bool>> IsConfirmingClarTran =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == clarificationTransactionType && t.Status == tranStatusCommited);

            Expression<Func<Content.DataContext.Document, bool>> IsInvintation =
                d => d.Transaction != null && d.Transaction.DocumentExchange.Type == invitationExType;
            Expression<Func<Content.DataContext.Document, bool>> IsInvintationAccepted =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == acceptInvitationTranType && t.Status == tranStatusCommited);
            Expression<Func<Content.DataContext.Document, bool>> IsInvintationRejected =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == rejectInvitationTranType && t.Status == tranStatusCommited);

            Expression<Func<Content.DataContext.Document, bool>> IsRequestInvintation =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == invitationTranType && t.Status == tranStatusCommited && t.Direction == tranDirectionOut);

            Expression<Func<Content.DataContext.Document, bool>> IsInvintationSent =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == sendConfirmTranType && t.Status == tranStatusCommited);

            Expression<Func<Content.DataContext.Document, bool>> IsTorging = d => d.Transaction != null && d.Transaction.DocumentExchange.Type == torgExType;
            Expression<Func<Content.DataContext.Document, bool>> IsTorgingFromMe =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == torgTranType && t.Direction == tranDirectionIn);
            Expression<Func<Content.DataContext.Document, bool>> IsTorgingToMe =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == torgTranType && t.Direction == tranDirectionOut);

            Expression<Func<Content.DataContext.Document, bool>> IsTorgChecked =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => (t.Type == titleBuerTranType || t.Type == titleCustomerTranType) && t.Status == tranStatusCommited);

            Expression<Func<Content.DataContext.Document, bool>> IsConfirmTorgDoc =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == noteConfirmTorgDocTranType && t.Status == tranStatusCommited);

            Expression<Func<Content.DataContext.Document, bool>> IsTorgNotAccepted =
                d => d.Transaction.DocumentExchange.Transactions.Any(t => t.Type == errorTranType && t.Status == tranStatusCommited);

            // Keeps documents whose connection identifier is in the given list.
            if (query.RelatedConnectionsIdentifiers != null)
            {
                var predicate = ExpressionExtensions.BuildContainsExpression<Content.DataContext.Document, string>(e => e.Connection.Identifier, query.RelatedConnectionsIdentifiers);
                qry = qry.Where(predicate);
            }

            // A document counts as dirty when it has no main document, no transaction and no
            // related document with a transaction, or when it has a main document that has no
            // transaction and none of whose related documents has one. Comparing the whole test
            // with GetDirty lets true select dirty documents and false select all the others.
            if (query.GetDirty.HasValue)
            {
                qry = qry.Where(d =>
                    (
                    d.MainDocument == null && d.Transaction == null
                    && d.RelatedDocuments.Any(rd => rd.Transaction != null) == false
                    ||
                    d.MainDocument != null && d.MainDocument.Transaction == null
                    && d.MainDocument.RelatedDocuments.Any(rel => rel.Transaction != null) == false
                    )
                    == query.GetDirty);
            }
            // True keeps the document types carrying UIFilterAttribute; false keeps every other
            // value of DocumentType. Either way, documents whose original name starts with LETTER
            // are dropped.
            if (query.ShownDocuments.HasValue)
            {
                IEnumerable<DocumentType> showingDocuments = UIFilterAttribute.GetAllWithAttribute<DocumentType>();
                if (query.ShownDocuments.Value == false)
                {
                    showingDocuments = Enum.GetValues(typeof(DocumentType)).OfType<DocumentType>().Except(showingDocuments);
                }
                var predicate = ExpressionExtensions.BuildContainsExpression<Content.DataContext.Document, int>(e => e.DocumentType, showingDocuments.Select(t => (int)t));

                qry = qry.Where(predicate);
                qry = qry.Where(d => !d.OriginalName.StartsWith("LETTER"));
            }
            // Both date bounds are inclusive, so a document created exactly at either bound is
            // kept.
            if (query.CreateAfterDate != null)
                qry = qry.Where(d => d.CreationDate >= query.CreateAfterDate);
            if (query.CreateBeforeDate != null)
                qry = qry.Where(d => d.CreationDate <= query.CreateBeforeDate);

            if (query.Types != null)
            {
                var types = new List<DocumentType>(query.Types);
                var predicate = ExpressionExtensions.BuildContainsExpression<Content.DataContext.Document, int>(e => e.DocumentType, types.Select(t => (int)t));
                qry = qry.Where(predicate);
            }

            // Matches the lower-cased name as a substring, case-insensitively. Which party is
            // checked depends on the kind of document and its direction: the contracting party's
            // organization name or the connection company's full name, taken from the main
            // document for letters and from the document itself for invoices, invitations and torg
            // documents.
            if (!string.IsNullOrEmpty(query.CompanyFrom))
            {
                var companyName = query.CompanyFrom.ToLower();
                Expression<Func<Content.DataContext.Document, bool>> companyFromForLetter =
                    d => d.MainDocument.Edo_ContractingParty.Edo_LegalInfo.OrganizationName.ToLower().Contains(companyName);
                Expression<Func<Content.DataContext.Document, bool>> companyToForLetter =
                    d => d.MainDocument.Connection.Company.CompanyFullName.ToLower().Contains(companyName);
                Expression<Func<Content.DataContext.Document, bool>> companyFromForInvoice =
                    d => d.Edo_ContractingParty.Edo_LegalInfo.OrganizationName.ToLower().Contains(companyName);
                Expression<Func<Content.DataContext.Document, bool>> companyToForInvoice =
                    d => d.Connection.Company.CompanyFullName.ToLower().Contains(companyName);

                Expression<Func<Content.DataContext.Document, bool>> DocCompanyFilter =
                    IsLetterOrRelated
                        .And(InvoiceIsNotSend)
                        .And(companyFromForLetter)
                        .Or(IsLetterOrRelated
                                .And(InvoiceIsSend)
                            .And(companyToForLetter))
                        .Or(IsInvioce.And(InvoiceIsReceived)
                                .And(companyFromForInvoice))
                        .Or(IsInvioce.And(InvoiceIsNotReceived)
                                .And(companyToForInvoice))
                        .Or(IsInvintation.And(InvoiceIsReceived)
                                .And(companyFromForInvoice))
                        .Or(IsInvintation.And(InvoiceIsNotReceived)
                                .And(companyToForInvoice))
                        .Or(IsTorging.And(InvoiceIsReceived)
                                .And(companyFromForInvoice))
                        .Or(IsTorging.And(InvoiceIsNotReceived)
                                .And(companyToForInvoice));

                qry = qry.Where(DocCompanyFilter);

            }
            // Mirrors the CompanyFrom block with each sent/received condition swapped. For
            // example, a letter whose main exchange has an outgoing letter transaction is matched
            // on the contracting party here, but on the connection company under CompanyFrom.
            if (!string.IsNullOrEmpty(query.CompanyTo))
            {
                var companyName = query.CompanyTo.ToLower();
                Expression<Func<Content.DataContext.Document, bool>> companyFromForLetter =
                    d => d.MainDocument.Edo_ContractingParty.Edo_LegalInfo.OrganizationName.ToLower().Contains(companyName);
                Expression<Func<Content.DataContext.Document, bool>> companyToForLetter =
                    d => d.MainDocument.Connection.Company.CompanyFullName.ToLower().Contains(companyName);
                Expression<Func<Content.DataContext.Document, bool>> companyFromForInvoice =
                    d => d.Edo_ContractingParty.Edo_LegalInfo.OrganizationName.ToLower().Contains(companyName);
                Expression<Func<Content.DataContext.Document, bool>> companyToForInvoice =
                    d => d.Connection.Company.CompanyFullName.ToLower().Contains(companyName);

                Expression<Func<Content.DataContext.Document, bool>> DocCompanyFilter =
                    IsLetterOrRelated
                        .And(InvoiceIsSend)
                        .And(companyFromForLetter)
                        .Or(IsLetterOrRelated
                                .And(InvoiceIsNotSend)
                            .And(companyToForLetter))
                        .Or(IsInvioce.And(InvoiceIsNotReceived)
                                .And(companyFromForInvoice))
                        .Or(IsInvioce.And(InvoiceIsReceived)
                                .And(companyToForInvoice))
                        .Or(IsInvintation.And(InvoiceIsNotReceived)
                                .And(companyFromForInvoice))
                        .Or(IsInvintation.And(InvoiceIsReceived)
                                .And(companyToForInvoice))
                        .Or(IsTorging.And(InvoiceIsNotReceived)
                                .And(companyFromForInvoice))
                        .Or(IsTorging.And(InvoiceIsReceived)
                                .And(companyToForInvoice));

                qry = qry.Where(DocCompanyFilter);
            }

            // Chooses a single predicate for the requested status. Statuses without a case leave
            // filter as d => true, so they keep all documents.
            if (query.Status.HasValue)
            {
                Expression<Func<Content.DataContext.Document, bool>> filter = d => true;
                switch (query.Status.Value)
                {
                    case EdoStatementStatus.Dirty:
                        // Unlike GetDirty, this test does not look at related documents, so a
                        // document with no transaction counts as dirty even when its related
                        // documents have transactions.
                        filter = d => d.MainDocument == null && d.Transaction == null || d.MainDocument != null && d.MainDocument.Transaction == null;
                        break;
                    case EdoStatementStatus.Accepted:
                        filter = IsInvioce.And(InvoiceFromMeInactive.And(InvoiceIsReceived))
                            .Or(IsLetterOrRelated.And(InvoiceInactive.And(InvoiceIsNotSend)))
                            .Or(IsTorging.And(IsConfirmTorgDoc.And(IsTorgingFromMe)));
                        break;
                    case EdoStatementStatus.ReadyToSend:
                        filter = HasSendFlag;
                        break;
                    // Here noneSignState means the AttachmentStatus column equals zero.
                    case EdoStatementStatus.DeliveredAfterReceiptNoticeRecipient:
                        const int noneSignState = 0;
                        Expression<Func<Content.DataContext.Document, bool>> noClarificationToSign = d => d.AttachmentStatus == noneSignState;
                        Expression<Func<Content.DataContext.Document, bool>> noClarTransaction = d => !d.Transaction.DocumentExchange.Transactions.Any(
                            t => t.Type == clarificationTransactionType || t.Type == confirmTransactionType);
                        filter =
                        IsLetterOrRelated.And(InvoiceIsSend).And(noClarificationToSign).And(IsConfirmed.Not()).And(IsDispatchLetter.Not())
                        .Or(
                            IsLetterOrRelated.And(InvoiceIsNotSend).And(noClarificationToSign).And(InvoiceInactive.Not())
                        )
                        .Or(IsInvioce.And(InvoiceIsNotReceived).And(IsDispatchInvoice.Not()).And(noClarTransaction))
                        .Or(IsInvioce.And(InvoiceIsReceived).And(HasClarTran.Not()).And(InvoiceFromMeInactive.Not()))
                        .Or(IsTorging.And(IsTorgingToMe).And(IsConfirmTorgDoc.Not()).And(IsInvintationSent))
                        .Or(IsTorging.And(IsTorgingFromMe).And(IsConfirmTorgDoc.Not()))
                        ;

                        break;
                    case EdoStatementStatus.InviteConfirmed:
                        //Принятие инвентеризации
                        filter = IsInvintation.And(IsInvintationAccepted)
                                    .And(IsInvintationRejected.Not());

                        break;
                    case EdoStatementStatus.InviteRejected:
                        //Отказ инвентеризации
                        filter = IsInvintation.And(IsInvintationAccepted.Not())
                                    .And(IsInvintationRejected);

                        break;
                    case EdoStatementStatus.InviteDeleted:
                        // Selects invitations whose exchange has both an accepted and a rejected
                        // transaction in committed status.
                        filter = IsInvintation.And(IsInvintationAccepted)
                                    .And(IsInvintationRejected);
                        break;

                    case EdoStatementStatus.InviteWaiting:
                        //Запросы инвентеризации
                        filter = IsInvintation.And(IsInvintationAccepted.Not())
                                    .And(IsInvintationRejected.Not())
                                    .And(IsRequestInvintation);
                        break;

                    case EdoStatementStatus.InviteSended:
                        filter = IsInvintation.And(IsInvintationAccepted.Not())
                            .And(IsInvintationRejected.Not())
                            .And(IsRequestInvintation.Not());
                        break;

                    case EdoStatementStatus.Processed:
                        #region
                        // На подтверждении
                        #endregion
                        filter =
                            IsLetterOrRelated.And(IsConfirmed).And(InvoiceIsSend)
                            .Or(IsInvioce.And(IsConfirmationPossible).And(InvoiceIsNotReceived))
                            .Or(IsTorgingToMe.And(IsConfirmTorgDoc).And(IsInvintationSent).And(IsTorgChecked.Not()).And(IsConfirmingClarTran.Not()))
                        ;
                        break;

                    case EdoStatementStatus.ForSignature:
                        #region
                        // На подписании
                        #endregion
                        const int toSignState = 4;
                        // The signature statuses compare AttachmentStatus with a fixed code:
                        // toSignState 4, waitSignState 1, failSignState 2, signState 3.
                        filter = d => d.AttachmentStatus == toSignState;
                        break;
                    case EdoStatementStatus.WaitingSignature:
                        const int waitSignState = 1;
                        filter = d => d.AttachmentStatus == waitSignState;
                        break;
                    case EdoStatementStatus.DeniedSign:
                        #region
                        // не подписано
                        #endregion
                        const int failSignState = 2;
                        filter = d => d.AttachmentStatus == failSignState;
                        break;
                    case EdoStatementStatus.Signed:
                        #region
                        // Подписано
                        #endregion
                        const int signState = 3;
                        filter = d => d.AttachmentStatus == signState;
                        break;
                    case EdoStatementStatus.RequestedClarification:
                        #region
                        // Возвращено
                        #endregion
                        filter = IsInvioce.And(IsConfirmingClarTran).And(InvoiceIsReceived);
                        break;

                    case EdoStatementStatus.RequiresClarification:
                        #region
                        // Требуется измениение
                        #endregion
                        filter = IsInvioce.And(IsConfirmingClarTran).And(InvoiceIsNotReceived)
                            .Or(IsTorging.And(IsConfirmingClarTran));
                        break;

                    case EdoStatementStatus.Rejected:
                        filter = IsTorgNotAccepted;
                        break;

                    default:
                        break;
                }
                qry = qry.Where(filter);
            }

            // A document matches when its own message or its main document's message has the
            // requested direction. Documents with neither message match only when the requested
            // direction is outgoingDirection. For example, asking for direction 0 drops them,
            // while asking for 1 keeps them.
            if (query.Direction.HasValue)
            {
                var direction = (byte)query.Direction.Value;
                const byte outgoingDirection = 1;
                qry = qry.Where(
                    d =>
                    d.Message.Direction == direction
                    || d.MainDocument.Message.Direction == direction
                    || d.Message == null && (d.MainDocument == null || d.MainDocument.Message == null) && direction == outgoingDirection);
            }

            // The viewedFlag bit tested here is a literal 4, separate from the
            // DocumentFlags.Viewed value that SetViewed sets.
            if (query.Viewed.HasValue)
            {
                const int viewedFlag = 4;
                qry = qry.Where(d =>
                    (d.Flags & viewedFlag) != 0 == query.Viewed);
            }

            if (query.RelatedWithMessage.IsNotNull())
            {
                var msgIdentifier = query.RelatedWithMessage.Identifier.ToString();
                qry = qry.Where(d => d.Message != null && d.Message.Identifier == msgIdentifier);
            }

            if (query.RelatedExchange.IsNotNull())
            {
                var exgIdentifier = query.RelatedExchange.Identifier.ToString();
                Expression<Func<Content.DataContext.Document, bool>> relatedEdo = d => d.Transaction != null && d.Transaction.DocumentExchange.Identifier == exgIdentifier;

                qry = qry.Where(relatedEdo);
            }

            // Documents without a transaction are always kept; the others are kept only if their
            // transaction type is not in the excluded list.
            if (query.ExcludedTransactions != null)
            {
                var excludedTransactionsCodes = query.ExcludedTransactions.Select(t => (byte)t).ToArray();
                qry = qry.Where(d => d.Transaction == null || !excludedTransactionsCodes.Contains(d.Transaction.Type));
            }
            if (query.RelatedDocumentIdentifier.HasValue)
            {
                string relatedDocumentIdentifier = query.RelatedDocumentIdentifier.Value.ToString();
                // Selects parents: documents that have a related document with the given
                // identifier.
                qry = qry.Where(d => d.RelatedDocuments.Any(rd => rd.Identifier == relatedDocumentIdentifier));
            }

            if (query.RelatedContractorIdentifier.HasValue)
            {
                string identifier = query.RelatedContractorIdentifier.Value.ToString();
                qry = qry.Where(d => d.Edo_ContractingParty.Identifier == identifier);
            }
            
            if (query.Identifier.HasValue)
            {
                string identifier = query.Identifier.Value.ToString();
                qry = qry.Where(d => d.Identifier == identifier);
            }

            // The tested expression holds for letter-exchange documents where no transaction in
            // the exchange carries a document of type attachType. ForLetterWithoutAttachments
            // decides whether such documents are kept or excluded.
            if (query.ForLetterWithoutAttachments.HasValue)
            {
                const int attachType = 64;
                qry = qry.Where(d => (d.Transaction.DocumentExchange.Type == letterType
                          && !d.Transaction.DocumentExchange.Transactions.SelectMany(t => t.Documents).Any(dd => dd.DocumentType == attachType)) == query.ForLetterWithoutAttachments);
            }
            // The tested expression holds when the document has a transaction, its exchange holds
            // at least one document from another transaction, and every such document has IsUnload
            // set. IsUnload true keeps those documents; false keeps all the others.
            if (query.IsUnload.HasValue)
            {
                qry = qry.Where(d => (d.TransactionID.HasValue
                    && d.Transaction.DocumentExchange.Transactions.Any(t => t.Documents.Any(td => td.TransactionID != d.TransactionID))
                    && !d.Transaction.DocumentExchange.Transactions.Any(t => t.Documents.Any(td => td.TransactionID != d.TransactionID && td.IsUnload == false))) == query.IsUnload);
            }

            if (query.Descriptions != null)
                qry = qry.Where(c => query.Descriptions.Contains(c.Description));

            if (query.ExcludedDescriptions != null)
                qry = qry.Where(c => !query.ExcludedDescriptions.Contains(c.Description));

            if (!string.IsNullOrEmpty(query.DocNumber))
                qry = qry.Where(d => d.DocNumber == query.DocNumber);

            if (query.DocDate != null)
                qry = qry.Where(d => d.DocDate == query.DocDate);

            // Counts as lacking both date and number when DocDate is null and DocNumber is null or
            // empty.
            if (query.WithoutDocDateAndNumber != null)
                qry = qry.Where(d => (d.DocDate == null && (d.DocNumber == null || d.DocNumber == "")) == query.WithoutDocDateAndNumber.Value);

            if (query.ExcludeIdentifiers != null)
            {
                var excluded = query.ExcludeIdentifiers.Select(i => i.ToString()).ToList();
                qry = qry.Where(d => !excluded.Contains(d.Identifier));
            }
            // Compares DocumentType with the Attachment value, so true keeps only attachments and
            // false excludes them.
            if (query.OnlyAttachments.HasValue)
                qry = qry.Where(d => (d.DocumentType == (int)DocumentType.Attachment) == query.OnlyAttachments.Value);
            // Unlike the company filters, this one always checks the main document's contracting
            // party, so documents without a main document do not match.
            if (!string.IsNullOrEmpty(query.ContractorNameFilter))
            {
                var contractorName = query.ContractorNameFilter.ToLower();
                qry = qry.Where(d => d.MainDocument.Edo_ContractingParty.Edo_LegalInfo.OrganizationName.ToLower().Contains(contractorName));
            }
            // Covers the whole calendar day of the given value: a time of 15:30 gives a range from
            // that day's midnight up to, but not including, the next midnight.
            if (query.CreationDate != null)
            {
                var day = query.CreationDate.Value.Date;
                var nextDay = day.AddDays(1);
                qry = qry.Where(d => d.CreationDate >= day && d.CreationDate < nextDay);
            }

            // Ordering by ID first gives a fixed order, which Skip and Take need to page
            // consistently. The creation-date order is applied after it.
            var orderedQuery = qry.OrderBy(x => x.ID);
            if (query.OrderByCreationDate != null)
                orderedQuery = query.OrderByCreationDate == LANBEREL.Repository.Enums.OrderBy.Asc ? orderedQuery.OrderBy(x => x.CreationDate) : orderedQuery.OrderByDescending(x => x.CreationDate);

            // Skip is applied only for positive counts; null or zero skips nothing.
            var secondQry = query.SkipCount != null && query.SkipCount > 0 ? orderedQuery.Skip(query.SkipCount.Value) : orderedQuery;
            var resultQry = secondQry;
            // A negative or null TakeCount leaves the result unlimited. Zero returns an empty
            // in-memory queryable instead of a database query. For example, SkipCount 20 with
            // TakeCount 10 returns positions 21 to 30 of the ordered rows.
            if (query.TakeCount != null && query.TakeCount >= 0 )
                resultQry = query.TakeCount == 0 ? Enumerable.Empty<Content.DataContext.Document>().AsQueryable() : resultQry.Take(query.TakeCount.Value);

            return resultQry;
        }

        /// <summary>
        /// Looks up the storage row for a business entity by its identifier in string form, and
        /// returns null when there is none.
        /// </summary>
        protected override Content.DataContext.Document Find(IDocument bEntity)
        {
            var key = bEntity.Identifier.ToString();
            return Table.FirstOrDefault(e => e.Identifier == key);
        }


        /// <summary>
        /// Loads the stored document by identifier and maps its main document back to a business
        /// entity. It throws an Exception with a message naming the identifier when the document
        /// has no main document.
        /// </summary>
        public IDocument GetMainDocument(IEdoExchangeMember document)
        {
            var savedDoc = DataContext.Documents.FirstOrDefault(e => e.Identifier == document.Identifier.ToString());
            if (savedDoc.MainDocumentId == null)
            {
                throw new Exception($"Не найден документ для {document.Identifier}");
            }
            return GetMapper().MapStorageToBusines(savedDoc.MainDocument);
        }
    }
}
