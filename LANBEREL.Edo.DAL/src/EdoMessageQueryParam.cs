/*
 * Value-type set of optional criteria for message queries: paging, ordering, related connections,
 * error and ready-to-send flags, an identifier, a remote message number and a body text fragment;
 * every member defaults to null.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.DAL
{
    public struct EdoMessageQueryParam
    {
        public int? SkipCount { get; set; }

        public int? TakeCount { get; set; }

        public OrderBy? OrderByCreationDate { get; set; }

        public List<string> RelatedConnectionsIdentifiers { get; set; }
      
        public bool? GetError { get; set; }

        public bool? GetHidenError { get; set; }

        public string Identifier { get; set; }

        public bool? ToProcess { get; set; }

        public long? RemoteMessageId { get; set; }

        public bool? GetReadyToSend { get; set; }

        public string BodyTextContains { get; set; }
    }
}
