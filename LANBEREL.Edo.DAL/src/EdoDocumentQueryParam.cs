/*
 * Value-type set of optional criteria for document queries: paging, ordering, date bounds, types,
 * parties, status, direction, related message, exchange, document or contractor, and inclusion and
 * exclusion lists. Every member is nullable or a reference, so a default instance carries no
 * criteria. Because it is a struct, assignment copies the members, but the lists and arrays inside
 * are still shared by reference.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.DAL
{
    public struct EdoDocumentQueryParam
    {
        public int? SkipCount { get; set; }

        public int? TakeCount { get; set; }

        public OrderBy? OrderByCreationDate { get; set; }

        public List<string> RelatedConnectionsIdentifiers { get; set; }

        public bool? GetDirty { get; set; }

        public bool? ShownDocuments { get; set; }

        public DateTime? CreateAfterDate { get; set; }

        public DateTime? CreateBeforeDate { get; set; }

        public List<DocumentType> Types { get; set; }

        public string CompanyFrom { get; set; }

        public string CompanyTo { get; set; }

        public EdoStatementStatus? Status { get; set; }

        public TransactionDirection? Direction { get; set; }

        public bool? Viewed { get; set; }

        /// <summary>
        /// RelatedWithMessage and RelatedExchange hold whole entities, while
        /// RelatedDocumentIdentifier and RelatedContractorIdentifier below hold only Guids.
        /// </summary>
        public IMessage RelatedWithMessage { get; set; }

        public IDocumentExchange RelatedExchange { get; set; }

        public TransactionType[] ExcludedTransactions { get; set; }

        public Guid? RelatedDocumentIdentifier { get; set; }

        public Guid? RelatedContractorIdentifier { get; set; }

        public Guid? Identifier { get; set; }

        public bool? IsUnload { get; set; }

        public bool? ForLetterWithoutAttachments { get; set; }

        public string[] Descriptions { get; set; }

        public string[] ExcludedDescriptions { get; set; }

        public string DocNumber { get; set; }

        public DateTime? DocDate { get; set; }

        public bool? WithoutDocDateAndNumber { get; set; }

        /// <summary>
        /// ExcludeIdentifiers is a list of Guids, while Identifier takes a single Guid.
        /// </summary>
        public List<Guid> ExcludeIdentifiers { get; set; }

        public bool? HasVisibleDocuments { get; set; }

        public bool? OnlyAttachments { get; set; }

        public string ContractorNameFilter { get; set; }

        public DateTime? CreationDate { get; set; }

        public OrderBy? SortParam { get; set; }

        public int? PageParam { get; set; }
    }
}
