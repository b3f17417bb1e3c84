/*
 * Declares how storage file paths are built from a company name, an item name or message
 * identifier, and a creation date; MIME and archive paths also depend on the message direction.
 */
using System;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Implementation.Utility
{
    /// <summary>
    /// Пути файлов хранилища документооборота (документы, подписи, MIME и архивы сообщений).
    /// </summary>
    internal interface IFilePathBuilder
    {
        string GetPathForDocument(string companyName, string documentName, DateTime creationDate);

        string GetPathForSignature(string companyName, string signatureName, DateTime creationDate);

        string GetPathForMime(string companyName, string messageIdentifier, MessageDirection direction, DateTime creationDate);

        string GetPathForZip(string companyName, string messageIdentifier, MessageDirection direction, DateTime creationDate);
    }
}
