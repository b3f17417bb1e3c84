/*
 * Connection with a no-op fill action whose procuration always counts as changed.
 */
using LANBEREL.Utility.Common;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.DAL.Entities 
{
	public class ConnectionEntity : AbstractConnection
	{
		public ConnectionEntity()
			: base(a => {})
		{
		}
		
		public override bool IsProcurationChanged => true;
	}
}
