using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Описание сущности "Отчетные данные"
    /// </summary>
    public interface IReportingData : IEntity
    {
        /// <summary>
        /// SourceID and GroupIdentifier have no setter, so they are fixed at creation.
        /// </summary>
        short SourceID { get; }

        string Value { get; set; }

        string GroupIdentifier { get; }
    }
}
