/*
 * Filter, paging and ordering values for a document exchange query, mixing nullable flags, lists
 * of types, statuses and categories, and identifier strings. Every member is nullable or a
 * reference type, so a default instance has all of them null.
 */
using System;
using System.Collections.Generic;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsgs.DAL
{
    public struct FsgsExchangeQueryParam
    {
        public Boolean? ReturnEmpty { get; set; }

        public Int32? SkipCount { get; set; }

        public Int32? TakeCount { get; set; }

        public Boolean? GetWithCreatedStatus { get; set; }

        public OrderBy? OrderByCreationDate { get; set; }

        public List<String> RelatedConnectionsIdentifiers { get; set; }

        /// <summary>
        /// These lists hold several types, statuses or categories in a single query value.
        /// </summary>
        public List<ExchangeType> Types { get; set; }

        public List<DocumentExchangeStatus> Statuses { get; set; }

        public List<DocumentExchangeCategory> Categories { get; set; }

        public Boolean? Viewed { get; set; }

        public String PeriodCode { get; set; }

        /// <summary>
        /// Both creation date bounds are nullable, so either end can be left open.
        /// </summary>
        public DateTime? CreatedAfterDate { get; set; }

        public DateTime? CreatedBeforeDate { get; set; }

        public String Description { get; set; }

        public String Identifier { get; set; }

        public Boolean? GetReadyToSend { get; set; }

        public String ExchangeId { get; set; }

        /// <summary>
        /// Filters by a document entity held by reference rather than by an identifier string.
        /// </summary>
        public IDocument ByRelatedDocument { get; set; }

        public Boolean? AllLetters { get; set; }

        public List<String> ByIdentifiers { get; set; }

        public Boolean? NeedSync { get; set; }

        public string Comment { get; set; }
        
        public string RegionCode { get; set; }
        
        public string UserLogin { get; set; }        
    }
}
