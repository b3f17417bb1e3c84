using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Представляет интерфейс строителя объектов ФЛК.
    /// </summary>
    public interface IDepartmentBuilder : IEntityBuilder<IDepartment>
    {
        /// <summary>
        /// Устанавливает режим работы Просеивателя
        /// </summary>
        /// <param name="mode">Номер режима работы</param>
        /// <returns>Строитель объектов Просеивателя</returns>
        IDepartmentBuilder SetMode(int? mode);
    }
}
