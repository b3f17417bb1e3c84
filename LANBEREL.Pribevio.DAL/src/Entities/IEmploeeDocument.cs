namespace LANBEREL.Pribevio.DAL.Entities
{
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Интерфейс документа сотрудника
    /// </summary>
    public interface IEmploeeDocument : IEntity
    {
        /// <summary>
        /// Gets or sets строковый идентификатор из рабочей базы типовых процессов, по которому связан этот показатель 
        /// </summary>
        string WorkerIdentifier { get; set; }
    }
}
