/*
 * Defines the parameter structs that callers fill to query disability sheets, connections,
 * processing items, documents, exchanges and disabled reporting. Each is a plain set of settable
 * properties with no logic. Filters are nullable or reference-typed, so a default instance has
 * every filter null, and paging is expressed as SkipCount and TakeCount. Because these are
 * structs, assigning one to another copies its fields, but List and array members are references,
 * so both copies share the same collection.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using System;
using System.Collections.Generic;
namespace LANBEREL.Pribevio.DAL
{
    /// <summary>
    /// Here connections are given as IConnection objects, whereas the document and exchange params
    /// take connection identifier strings.
    /// </summary>
    public struct DisabiltySheetQueryParam
    {
        //Filters
        public List<IConnection> RelatedConnections { get; set; }
        public string FirstName { get; set; }
        public string SecondName { get; set; }
        public string Patronymic { get; set; }
        public string WorkerSnils { get; set; }
        public string Number { get; set; }
        /// <summary>
        /// Issue date and disability date each have an after bound and a before bound, and either
        /// end can be left null on its own.
        /// </summary>
        public DateTime? IssueAfterDate { get; set; }
        public DateTime? IssueBeforeDate { get; set; }
        public DateTime? AfterDateDisabilty { get; set; }
        public DateTime? BeforeDateDisabilty { get; set; }
        /// <summary>
        /// Several sheet states can be given at once as a list.
        /// </summary>
        public List<DisabiltySheetState> State { get; set; }
        public string Identifier { get; set; }

        //Limit paging
        public int? SkipCount { get; set; }
        /// <summary>
        /// Skip and take are independent nullable ints, so a query can skip without a limit, or
        /// limit without skipping.
        /// </summary>
        public int? TakeCount { get; set; }

        //Orders
        public OrderBy? OrderByID { get; set; }
    }

    public struct PribevioConnectionQueryParam
    {
        public string Identifier { get; set; }
        /// <summary>
        /// Both a single company identifier and an array exist, and nothing in the struct keeps
        /// them consistent with each other.
        /// </summary>
        public Guid? CompanyIdentifier { get; set; }
        public Guid[] CompanyIdentifiers { get; set; }
        public bool? ForArchiveCompany { get; set; }
        public bool? CanExchangeMail { get; set; }
        public bool? IsAvailable { get; set; }
        public bool? AllowSync { get; set; }
        public string RegNumber { get; set; }
        public string Email { get; set; }
        public Guid? RepresentedForCompanyIdentifier { get; set; }
        public bool? CanSedoRequest { get; set; }
    }


    public struct PribevioProcessingItemQueryParam
    {
        public bool? Errors { get; set; }
        public bool? Hidden { get; set; }
        public bool? NotProcessed { get; set; }
        /// <summary>
        /// Connections are identified here by string identifiers.
        /// </summary>
        public List<string> RelatedConnectionsIdentifiers { get; set; }
        public long? RemoteTransferId { get; set; }
        public Guid? DocumentExchangeIdentifier { get; set; }
    }

    public struct PribevioDocumentQueryParam
    {
        public bool? ReturnEmpty { get; set; }
        public bool? DirtyDocuments { get; set; }
        public List<string> RelatedConnections { get; set; }

        public string UserLogin { get; set; }

        public DocumentType? Type { get; set; }

        //Limit paging
        public int? SkipCount { get; set; }
        public int? TakeCount { get; set; }

        //Filters
        public int? Year { get; set; }
        public bool? HasYearQuarterCorrection { get; set; }
        /// <summary>
        /// Year and HasYearQuarterCorrection sit beside a whole IReportingPeriod, and nothing here
        /// keeps them consistent with it.
        /// </summary>
        public IReportingPeriod Period { get; set; }

        //Orders
        public OrderBy? OrderByCreationDate { get; set; }

        public bool? Viewed { get; set; }
        public DateTime? CreatedAfterDate { get; set; }
        public DateTime? CreatedBeforeDate { get; set; }
        public string Description { get; set; }
        public string Identifier { get; set; }
        /// <summary>
        /// This is typed as IEnumerable rather than List, so any sequence of worker identifiers can
        /// be passed.
        /// </summary>
        public IEnumerable<string> WorkersIdentifiers { get; set; }
    }

    public struct PribevioExchangeQueryParam
    {
        public bool? ReturnEmpty { get; set; }
        //Limit paging
        public int? SkipCount { get; set; }
        public int? TakeCount { get; set; }

        //Filters
        public bool? GetWithCreatedStatus { get; set; }


        public OrderBy? OrderByCreationDate { get; set; }

        public List<string> RelatedConnections { get; set; }

        /// <summary>
        /// Several exchange statuses can be given at once as a list.
        /// </summary>
        public List<DocumentExchangeStatus> Statuses { get; set; }

        public bool? Viewed { get; set; }

        public string PeriodCode { get; set; }
        public int? Year { get; set; }
        public DateTime? StartAfterDate { get; set; }
        public DateTime? StartBeforeDate { get; set; }
        public string Description { get; set; }
        public string Identifier { get; set; }
        public bool? GetReadyToSend { get; set; }
        public bool? IsNotice { get; set; }
        public string ExchangeId { get; set; }
        /// <summary>
        /// A related document can be given either as an IDocument or as a list of identifiers.
        /// </summary>
        public IDocument ByRelatedDocument { get; set; }
        public List<string> ByRelatedDocumentIdentifiers { get; set; }
        public bool? NeedSync { get; set; }
        /// <summary>
        /// найти по идентификаторам (предпочтительнее Identifier)
        /// </summary> 
        public List<string> ByIdentifiers { get; set; }
        public string UserLogin { get; set; }
        public DocumentType? Type { get; set; }
    }
    public struct PribevioDisabledReportingQueryParam
    {
        //Limit paging
        public int? SkipCount { get; set; }
        public int? TakeCount { get; set; }
        /// <summary>
        /// Disabled reporting is queried only by paging and a company identifier array.
        /// </summary>
        public Guid[] CompanyIdentifiers { get; set; }
    }
}
