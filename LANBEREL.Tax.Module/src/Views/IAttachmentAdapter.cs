/*
 * Wraps one attachment with its display name and a command set.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
	public interface IAttachmentAdapter
	{
		IAttachment Attachment { get; }
		string AttachmentName { get; }
		ICommandCollection Commands { get; }
	}
}
