namespace LANBEREL.Infrastructure.DAL.Specifications
{
    /// <summary>
    /// Интерфейс контейнера спецификаций для инфраструктуры.
    /// </summary>
    public interface ISpecificationsSets
    {
        /// <summary>
        /// Спецификации для Компаний
        /// </summary>
        ICompanySpecificationsSet CompaniesSpecifications { get; }

        /// <summary>
        /// Filters for pending actions, alongside the company filters in this container.
        /// </summary>
        IPendingActionSpecificationsSet PendingActionSpecificationsSet { get; }
    }
}
