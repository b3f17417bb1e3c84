/*
 * Value-type set of optional criteria for document-exchange queries: paging, ordering, related
 * connections, identifiers, statuses, types, direction, related message and document, group,
 * synchronisation flags, contractor and document type. A default instance has every member null,
 * and copying the struct still shares the lists it holds.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.DAL
{
    public struct EdoExchangeQueryParam
    {
        public int? SkipCount { get; set; }

        public int? TakeCount { get; set; }

        public OrderBy? OrderByCreationDate { get; set; }

        public List<string> RelatedConnectionsIdentifiers { get; set; }

        public List<string> Identifiers { get; set; }

        public List<DocumentExchangeStatus> Statuses { get; set; }

        public TransactionDirection? Direction { get; set; }
        
        /// <summary>
        /// Related message, related document and contractor are given here as string identifiers,
        /// unlike the Guid and entity members of EdoDocumentQueryParam.
        /// </summary>
        public string RelatedWithMessageIdentifier { get; set; }

        public string GroupId { get; set; }

        public List<DocumentExchangeType> Types { get; set; }
        public string ByRelatedDocumentId { get; set; }
        public bool? IsSynchronized { get; set; }
        public bool? WithNotSynchronizedTransactions { get; set; }
        public List<string> ExchangeGuids { get; set; }
        public string ContractorIdentifier { get; set; }
        public DocumentType? WithDocType { get; set; }

        public bool? ShownDocuments { get; set; }

        public bool? HasVisibleDocuments { get; set; }

        public bool? OnlyAttachments { get; set; }

        public string ContractorNameFilter { get; set; }

        public DateTime? CreationDate { get; set; }

        public OrderBy? SortParam { get; set; }

        public int? PageParam { get; set; }
    }
}
