/*
 * Fluent builder for a PFR department whose one extra step, SetMode, stores the department's mode
 * flags and returns the builder.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Pfr.DAL.Builders
{
  public interface IPFRDepartmentBuilder : IEntityBuilder<IPFRDepartment>
  {
    IPFRDepartmentBuilder SetMode(PFRMode mode);
  }

  public class PFRDepartmentBuilder : BaseEntityBuilder<IPFRDepartment>, IPFRDepartmentBuilder
  {
    public PFRDepartmentBuilder(IPFRDepartment pfrDepartment) : base(pfrDepartment)
    {
    }

    public IPFRDepartmentBuilder SetMode(PFRMode mode)
    {
      _entity.PFRMode = mode;
      return this;
    }
  }
}
