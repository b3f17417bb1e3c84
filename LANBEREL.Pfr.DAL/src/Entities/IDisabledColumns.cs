/*
 * Pairs a navigation tree node with a PFR column.
 */
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.DAL.Entities
{
  public interface IDisabledColumns
  {
    NavigationTreeNodes Node { get; set; }

    PfrColumns Column { get; set; }
  }
}
