/*
 * Exposes an attachment together with its original file name as Name, keeping the attachment
 * itself reachable.
 */
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Views
{
	internal class TaxMonitoringAttachAdapter : ITaxMonitoringAttachAdapter
	{
		public TaxMonitoringAttachAdapter(IAttachment attachmentFile)
		{
			AttachmentFile = attachmentFile;
		}

		public string Name { get { return AttachmentFile.OriginalName; } }

		public IAttachment AttachmentFile { get; }
	}
}
