using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.DAL.UoW
{
    /// <summary>
    /// Сервис единиц работы с базой организационной структуры.
    /// </summary>
    public interface IOrgStructureUoWService : IUnitOfWorkService
    {
    }
}
