/*
 * Read-only view of one document's attachment settings: schemas, ignored document types, attach
 * abilities and allowed types. It also gives six handlers run through IFunctionProxy, where
 * RenameAttachFile yields a string and the other five yield bool.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IDocumentAttachmentsSettings
    {
        IAbilityAttachInfo AbilityAttach { get; }

        IEnumerable<IAttachShemaInfo> Shemas { get; }

        IEnumerable<string> IgnoreDocumentTypes { get; }

        IAllowedTypesAttachments AllowedTypesAttachments { get; }

        IFunctionProxy<bool> AddAttachments { get; }

        IFunctionProxy<bool> CanAddAttachments { get; }

        IFunctionProxy<string> RenameAttachFile { get; }

        IFunctionProxy<bool> SyncAttachments { get; }

        IFunctionProxy<bool> OpenAttachments { get; }

        IFunctionProxy<bool> EditAttachment { get; }
    }
}
