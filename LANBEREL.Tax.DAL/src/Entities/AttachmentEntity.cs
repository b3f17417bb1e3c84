/*
 * Attachment with a no-op content fill action whose IsContentChanged always reports true.
 */
using LANBEREL.Utility.Common;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.DAL.Entities 
{
	public class AttachmentEntity : AbstractAttachment
	{
		public AttachmentEntity(Microsoft.Practices.Prism.Logging.ILoggerFacade loggerFacade)
			: base(loggerFacade, a => {}) {}
		
		public override bool IsContentChanged {
			get { return true; }
		}
	}
}
