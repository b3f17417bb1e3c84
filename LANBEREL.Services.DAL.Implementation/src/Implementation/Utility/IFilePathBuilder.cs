using System;

namespace LANBEREL.Services.DAL.Implementation.Utility
{
    /// <summary>
    /// Paths of the files that keep the content of the documents when the file store is used.
    /// </summary>
    public interface IFilePathBuilder
    {
        string GetPathForEgrulDocument(string documentName, DateTime creationDate);

        string GetPathForFinancialStatement(string documentName, DateTime creationDate);
    }
}
