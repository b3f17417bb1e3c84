/*
 * One named attachment group, holding its attachments, the group name and the commands available
 * on it.
 */
using LANBEREL.Tax.DAL.Entities;
using System.Collections.Generic;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    public interface IAttachmentGroupsListAdapter
    {
        IEnumerable<IAttachment> Attachments { get; }

        string AttachmentGroupName { get; }

        ICommandCollection Commands { get; }
    }
}
