/*
 * Signature with a no-op fill action whose content always counts as changed.
 */
using LANBEREL.Utility.Common;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities 
{
	public class SignatureEntity : AbstractSignature
	{
		public SignatureEntity() : base(a => {})
		{
		}
		
		public override bool IsContentChanged => true;
    }
}
