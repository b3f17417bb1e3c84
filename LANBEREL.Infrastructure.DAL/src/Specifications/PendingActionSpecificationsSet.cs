/*
 * Supplies filters for pending actions: All wraps GetAllSpecification, and ByType matches actions
 * whose Type equals the requested PendingActionType. Each call builds a new object, and the class
 * holds no state.
 */
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Specifications;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	internal class PendingActionSpecificationsSet : IPendingActionSpecificationsSet
	{
		public ISpecification<IPendingAction> All
		{
			get { return new GetAllSpecification<IPendingAction>(); }
		}


		public ISpecification<IPendingAction> ByType(PendingActionType type)
		{
			return new GetPendingActionsByTypeSpecification(type);
		}
	}
}
