using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    /// <summary>
    /// Интерфейс сущности настроек.
    /// </summary>
    public interface ISetting: IEntity
    {
        /// <summary>
        /// Имя. Является первичным ключом.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Пространство настроек.
        /// </summary>
        SettingsScope Scope { get; set; }

        /// <summary>
        /// Тип.
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Значение.
        /// </summary>
        string Value { get; set; }
    }
}
