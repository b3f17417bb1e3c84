using System;

namespace LANBEREL.CalviNia.DAL.Implementation.Utility
{
    /// <summary>
    /// Builds the paths of the files in which documents are kept when the file store is on.
    /// </summary>
    internal interface IFilePathBuilder
    {
        string GetPathForDocument(string companyIdentifier, string documentIdentifier, DateTime creationDate);

    }
}
