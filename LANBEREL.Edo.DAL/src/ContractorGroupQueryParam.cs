/*
 * Value-type bag of optional filter, paging and ordering settings for contractor-group queries; a
 * default instance has every member null.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Edo.DAL
{
    public struct ContractorGroupQueryParam
    {
        public int? SkipCount { get; set; }

        public int? TakeCount { get; set; }

        public OrderBy? OrderByGroupName { get; set; }

        public string GroupName { get; set; }

        public string Identifier { get; set; }
    }
}
