/*
 * Plain settable data object that pairs one navigation-tree node with one tax column.
 */
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
  public class DisabledColumnsEntity : IDisabledColumns
  {
    public DisabledColumnsEntity()
    {
    }

    public NavigationTreeNodes Node { get; set; }
    public TaxColumns Column { get; set; }
  }
}
