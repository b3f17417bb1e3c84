using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.DAL
{
    /// <summary>
    /// Фабрика единиц работы с базой организационной структуры.
    /// </summary>
    public interface IOrgStructureUoWFactory : IUnitOfWorkFactory
    {
    }
}
