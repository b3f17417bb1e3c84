using System;

namespace LANBEREL.Talrefen.DAL.Implementation.Utility
{
    /// <summary>
    /// Builds the paths of the files in which documents and their attachments are kept when the
    /// file store is on.
    /// </summary>
    internal interface IFilePathBuilder
    {
        string GetPathForDocument(string companyIdentifier, string documentIdentifier, DateTime creationDate);

        string GetPathForAttachment(string companyIdentifier, string attachmentIdentifier, DateTime topDocCreationDate);
    }
}
