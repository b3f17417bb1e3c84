/*
 * Struct of connection query filters: company, identifier, CompanyInn, and availability and
 * archive flags. Copies of the struct share the same List instances, because lists are reference
 * types.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Talrefen.DAL.QueryObjects
{
    public struct TalrefenConnectionQueryParam
    {
        public Guid? CompanyIdentifier { get; set; }
        public List<Guid> CompanyIdentifiers { get; set; }
        public string CompanyInn { get; set; }
        public Guid? Identifier { get; set; }
        public List<Guid> Identifiers { get; set; }
        public bool? IsAvailable { get; set; }
        public bool? IsArchive { get; set; }
    }
}
