using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
	/// <summary>
	/// Спецификация для выбора записей из очереди на отправку по типу запроса
	/// </summary>
	internal class GetPendingActionsByTypeSpecification : CompositeSpecification<Entities.IPendingAction>
	{
		private PendingActionType _type;


		public GetPendingActionsByTypeSpecification(PendingActionType type)
		{
			_type = type;
		}


		/// <summary>
		/// Exact match on the action type.
		/// </summary>
		public override bool IsSatisfiedBy(Entities.IPendingAction candidate)
		{
			return candidate.Type == _type;
		}
	}
}
