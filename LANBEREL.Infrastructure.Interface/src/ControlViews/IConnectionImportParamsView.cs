namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Представление параметров импорта подключений
    /// </summary>
    public interface IConnectionImportParamsView
    {
        /// <summary>
        /// Модель представления
        /// </summary>
        IConnectionImportParamsViewModel ViewModel { get; }
    }
}
