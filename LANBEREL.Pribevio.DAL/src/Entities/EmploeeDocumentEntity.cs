namespace LANBEREL.Pribevio.DAL.Entities
{
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Документ сотрудника
    /// </summary>
    public class EmploeeDocumentEntity : BaseEntity, IEmploeeDocument
    {
        /// <summary>
        /// Gets or sets строковый идентификатор из рабочей базы типовых процессов, по которому связан этот показатель 
        /// </summary>
        public string WorkerIdentifier { get; set; }
    }
}
