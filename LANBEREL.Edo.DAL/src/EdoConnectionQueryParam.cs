/*
 * Value-type set of optional filters for connection queries: archive, availability, sync and mode
 * flags, company identifiers, a single identifier and an Inn.
 */
using System;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.DAL
{
    public struct EdoConnectionQueryParam
    {
        public bool? IsArchive { get; set; }

        public bool? IsAvailable { get; set; }

        public bool? IsAllowSync { get; set; }

        public Guid[] CompanyIdentifiers { get; set; }

        public bool? IsFullMode { get; set; }

        public Guid? Identifier { get; set; }

        public string Inn { get; set; }
    }
}
