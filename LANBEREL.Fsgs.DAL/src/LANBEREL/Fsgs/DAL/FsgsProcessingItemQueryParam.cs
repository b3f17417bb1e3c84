/*
 * Filter values for a processing queue item query; all members are nullable or lists, so a default
 * instance leaves every member null.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.DAL
{
    public struct FsgsProcessingItemQueryParam
    {
        public Boolean? Errors { get; set; }

        public Boolean? Hidden { get; set; }

        public Boolean? NotProcessed { get; set; }

        public List<String> RelatedConnectionsIdentifiers { get; set; }

        public Int64? RemoteTransferId { get; set; }

        public Guid? DocumentExchangeIdentifier { get; set; }
    }
}
