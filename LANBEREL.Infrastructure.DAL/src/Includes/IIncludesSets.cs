namespace LANBEREL.Infrastructure.DAL.Includes
{
    /// <summary>
    /// Интерфейс контейнера группы загрузчиков связанных сущностей.
    /// </summary>
    public interface IIncludesSets
    {
        /// <summary>
        /// Контейнер загрузчиков для организации.
        /// </summary>
        ICompanyIncludesSet CompanyIncludesSet { get; }
    }
}
