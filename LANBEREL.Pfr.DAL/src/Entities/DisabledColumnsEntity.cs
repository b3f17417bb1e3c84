/*
 * Entity pairing a navigation tree node with a column, exposed through IDisabledColumns.
 */
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.DAL.Entities
{
	public class DisabledColumnsEntity : IDisabledColumns
	{
		public DisabledColumnsEntity()
		{
		}

		public NavigationTreeNodes Node { get; set; }
		public PfrColumns Column { get; set; }
	}
}
