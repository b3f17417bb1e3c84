/*
 * Treats two DocumentInfo values as equal when their file names match, ignoring document
 * identifiers. It is meant for hashed collections and LINQ set operations.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem.Handling
{
    internal class DocumentInfoEquatableComparer : IEqualityComparer<DocumentInfo>
    {
        public bool Equals(DocumentInfo docInfo1, DocumentInfo docInfo2)
        {
            // Default string equality is ordinal and case-sensitive, so names differing only in
            // case count as different.
            return docInfo1.FileName.Equals(docInfo2.FileName);
        }

        public int GetHashCode(DocumentInfo docInfo)
        {
            return docInfo.FileName.GetHashCode();
        }
    }
}
