/*
 * Filter, paging and ordering values for a document query; a default instance leaves every
 * nullable and reference member null.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsgs.DAL
{
    public struct FsgsDocumentQueryParam
    {
        public Boolean? ReturnEmpty { get; set; }

        public List<String> RelatedConnectionsIdentifiers { get; set; }

        public Boolean? DirtyDocuments { get; set; }

        /// <summary>
        /// The two creation date bounds are separate nullable values, so either end of the range
        /// can be left open.
        /// </summary>
        public DateTime? CreatedAfterDate { get; set; }
        public DateTime? CreatedBeforeDate { get; set; }

        public String Description { get; set; }

        public String PeriodCode { get; set; }

        public Int32? Year { get; set; }

        public Boolean? Viewed { get; set; }

        public Int32? SkipCount { get; set; }

        public Int32? TakeCount { get; set; }

        public OrderBy? OrderByCreationDate { get; set; }

        public String Identifier { get; set; }

        public String Okud { get; set; }

        public String DocFlowId { get; set; }

        /// <summary>
        /// Unlike the other flags this one is a plain bool, so it defaults to false and has no
        /// unset state.
        /// </summary>
        public Boolean IsInAcceptedDocumentExchange { get; set; }

        public OrderBy? OrderByRelatedDocExFinishDate { get; set; }

        public string Comment { get; set; }
        
        public string RegionCode { get; set; }
    }
}
