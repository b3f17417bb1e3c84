namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Информация, как получить данные для внесения в результирующую длязаполнения форму.
    /// </summary>
    public interface ISourceReportingData
    {
        /// <summary>
        /// Уникальный идентификатор данных для заполнения.
        /// </summary>
        short ID { get; }
        
        /// <summary>
        /// Путь для получения данных для заполнения.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Группирующий путь (в форме, из которой необходимо получить/отфильтровать данные).
        /// </summary>
        string GroupBy { get; }
    }
}
