/*
 * Root of the attachment settings, with one entry for each document settings block.
 */
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IAttachmentsSettings
    {
        IEnumerable<IDocumentAttachmentsSettings> DocumentsSettings { get; }
    }
}
