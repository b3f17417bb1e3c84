namespace LANBEREL.Pribevio.DAL.Entities
{
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Интерфейс вложения
    /// </summary>
    public interface IAttachment : IContentEntity
    {
        /// <summary>
        /// Gets or sets имя файла
        /// </summary>
        string Name { get; set; }
    }
}
