using System;
using TORDALOR.FSGS.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Implementation.Utility
{
    /// <summary>
    /// Paths of the files that hold documents, signatures and messages in the file store.
    /// </summary>
    internal interface IFilePathBuilder
    {
        string GetPathForDocument(string companyName, string documentName, DateTime creationDate);

        string GetPathForSignature(string companyName, string signatureName, DateTime creationDate);

        string GetPathForMime(string companyName, string messageIdentifier, TransactionDirection direction, DateTime creationDate);

        string GetPathForZip(string companyName, string messageIdentifier, TransactionDirection direction, DateTime creationDate);
    }
}
