using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Infrastructure.DAL.Specifications
{
    /// <summary>
    /// Интерфейс контейнера спецификаций для сущности.
    /// </summary>
    public interface ISettingSpecificationSet
    {
        /// <summary>
        /// Все.
        /// </summary>
        ISpecification<ISetting> AllSettings { get; }

        /// <summary>
        /// Для пространства настроек.
        /// </summary>
        /// <param name="scope">Пространство настроек.</param>
        /// <returns>Спецификация "Для пространства настроек".</returns>
        ISpecification<ISetting> GetForScope(SettingsScope scope);

        /// <summary>
        /// По имени.
        /// </summary>
        /// <param name="name">Имя.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<ISetting> GetByName(string name);

        /// <summary>
        /// По имени для пространства настроек.
        /// </summary>
        /// <param name="scope">Пространство настроек.</param>
        /// <param name="name">Имя.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<ISetting> GetByNameForScope(SettingsScope scope, string name);
    }
}
