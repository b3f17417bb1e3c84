namespace LANBEREL.Pribevio.DAL.Entities
{
    using LANBEREL.Pribevio.Repository.Enums;

    /// <summary>
    /// Свойства для отключения столбцов
    /// </summary>
    public interface IDisabledColumns
    {
        /// <summary>
        /// Gets or sets узел
        /// </summary>
        NavigationTreeNodes Node { get; set; }

        /// <summary>
        /// Gets or sets колонка
        /// </summary>
        PribevioColumns Column { get; set; }
    }    
}
