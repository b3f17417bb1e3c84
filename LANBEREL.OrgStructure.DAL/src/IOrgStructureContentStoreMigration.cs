using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.OrgStructure.DAL
{
    /// <summary>
    /// Перенос данных организационной структуры (подразделения, должности, сотрудники) из другой
    /// базы этой программы.
    /// </summary>
    public interface IOrgStructureContentStoreMigration : IContentStoreMigration
    {
    }
}
