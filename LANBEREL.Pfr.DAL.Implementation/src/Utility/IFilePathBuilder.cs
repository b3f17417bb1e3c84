using System;

namespace LANBEREL.Pfr.DAL.Implementation.Utility
{
    /// <summary>
    /// Пути файлового хранилища для содержимого документов, подписей и транзакций организации.
    /// </summary>
    public interface IFilePathBuilder
    {
        string GetPathForDocument(string companyName, string documentName, DateTime creationDate);

        string GetPathForSignature(string companyName, string signatureName, DateTime creationDate);

        string GetPathForMime(string companyName, string messageIdentifier, DateTime creationDate);

        string GetPathForZip(string companyName, string messageIdentifier, DateTime creationDate);
    }
}
