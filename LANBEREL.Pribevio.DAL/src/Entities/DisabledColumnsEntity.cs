/*
 * Pairs a navigation tree node with one PribevioColumns value; the empty constructor leaves both
 * at their enum defaults.
 */
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities;

namespace LANBEREL.Pribevio.DAL.Entities
{
	public class DisabledColumnsEntity
	{
		public DisabledColumnsEntity()
		{
		}
		public NavigationTreeNodes Node { get; set; }
		public PribevioColumns Column { get; set; }
	}
}
