/*
 * Filter values for connection queries. Because this is a struct whose members can all be null,
 * its default leaves every filter unset. Copies of it still share the same identifier lists.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsrar.DAL.QueryObjects
{
    public struct FsrarConnectionQueryParam
    {
        public Guid? CompanyIdentifier { get; set; }

        public List<Guid> CompanyIdentifiers { get; set; }

        public string CompanyInn { get; set; }

        public string Kpp { get; set; }

        public Guid? Identifier { get; set; }

        public List<Guid> Identifiers { get; set; }

        public bool? IsAvailable { get; set; }

        public bool? IsArchive { get; set; }
    }
}
