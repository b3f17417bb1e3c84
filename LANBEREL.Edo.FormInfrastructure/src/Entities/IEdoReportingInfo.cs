namespace LANBEREL.Edo.FormInfrastructure.Entities
{
    /// <summary>
    /// Интерфейс описывает информацию о декларации.
    /// </summary>
    public interface IEdoReportingInfo
    {
        /// <summary>
        /// Идентификатор документа.
        /// </summary>
        string Identifier { get; }
        /// <summary>
        /// Имя.
        /// </summary>
        string Label { get; }
    }
}
