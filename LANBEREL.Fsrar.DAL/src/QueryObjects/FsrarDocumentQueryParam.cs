/*
 * Filter, paging and ordering values for document queries; its default value leaves every member
 * null.
 */
using String = System.String;
using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsrar.DAL.QueryObjects
{
    public struct FsrarDocumentQueryParam
    {
        public String FileName { get; set; }

        /// <summary>
        /// Connection identifiers are strings here, while documents store ConnectionIdentifier as a
        /// Guid.
        /// </summary>
        public IEnumerable<String> RelatedConnectionsIdentifiers { get; set; }

        public bool? Viewed { get; set; }

        public bool? IsDirty { get; set; }

        public Int32? SkipCount { get; set; }

        public Int32? TakeCount { get; set; }

        public OrderBy? OrderByCreationDate { get; set; }

        public bool? ReturnEmpty { get; set; }

        public DateTime? CreatedAfter { get; set; }

        public DateTime? CreatedBefore { get; set; }

        public String Description { get; set; }

        /// <summary>
        /// A string here, unlike the Guid identifiers the entities are given on creation.
        /// </summary>
        public String Identifier { get; set; }

        public String FormCode { get; set; }

        public Int32? Year { get; set; }

        public Int16? Period { get; set; }
    }
}
