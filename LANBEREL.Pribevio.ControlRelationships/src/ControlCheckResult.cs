/*
 * Plain result holders: ControlCheckResult carries a status and a description, and
 * ElnControlCheckResult adds a ForEmployer flag that is fixed at construction.
 */
using LANBEREL.Pribevio.ControlRelationships.Services;

namespace LANBEREL.Pribevio.ControlRelationships
{
	internal class ControlCheckResult : IControlCheckResult
	{
		public ControlCheckStatus CheckStatus { get; set; }
		public string Description { get; set; }
	}

	internal class ElnControlCheckResult : ControlCheckResult, IElnControlCheckResult
	{
		public ElnControlCheckResult(bool isEmplControl)
		{
			ForEmployer = isEmplControl;
		}

		public bool ForEmployer { get; }
	}
}
