using System;

namespace LANBEREL.Fsrar.DAL.Implementation.Utility
{
    /// <summary>
    /// Builds the paths of the files in which documents and signatures of FSRAR are kept when the
    /// file store is on.
    /// </summary>
    internal interface IFilePathBuilder
    {
        string GetPathForDocument(string companyIdentifier, string documentIdentifier, DateTime creationDate);

        string GetPathForSignature(string companyIdentifier, string signatureIdentifier, DateTime creationDate);
    }
}
