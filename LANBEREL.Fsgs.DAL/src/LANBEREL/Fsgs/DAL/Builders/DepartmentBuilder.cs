using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Строитель объектов ФЛК.
    /// </summary>
    public class DepartmentBuilder : BaseEntityBuilder<IDepartment>, IDepartmentBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Fsgs.DAL.Builders.DepartmentBuilder" />.
        /// </summary>
        /// <param name="Department">Сущность, которая будет возвращена в результате работы строителя.</param>
        public DepartmentBuilder(IDepartment Department)
            : base(Department)
        {
        }

        /// <inheritdoc />
        public IDepartmentBuilder SetMode(int? mode)
        {
            // The mode is stored as given, without a range check. Null clears any previous mode.
            _entity.WorkMode = mode;

            return this;
        }
    }
}
