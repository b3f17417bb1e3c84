/*
 * Pairs a document identifier with a file name. Two instances are equal only when both strings
 * match exactly under ordinal comparison.
 */
using System;
namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem.Handling
{
    internal class DocumentInfo : IEquatable<DocumentInfo>
    {
        public String DocumentID { get; private set; }
        public String FileName { get; private set; }

        public DocumentInfo(String documentID, String fileName)
        {
            DocumentID = documentID;
            FileName = fileName;
        }

        /// <summary>
        /// Throws on a null argument or null fields. Equals(object) and GetHashCode are not
        /// overridden, so hashed collections without a comparer still compare by reference.
        /// </summary>
        public bool Equals(DocumentInfo docInfo)
        {
            if (DocumentID.Equals(docInfo.DocumentID, StringComparison.Ordinal) &&
                FileName.Equals(docInfo.FileName, StringComparison.Ordinal))
                return true;

            return false;
        }
    }
}
