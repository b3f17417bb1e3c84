using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.Module.Views
{
	/// <summary>
	/// Wraps a contractor route for list display.
	/// </summary>
	public class ContractorRouteAdapter
	{
		public ContractorRouteAdapter(IContractorRoute route)
		{
			AdaptedItem = route;
		}

		public IContractorRoute AdaptedItem { get; private set; }
	}
}
