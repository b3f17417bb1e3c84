namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    ///     Интерфейс для списка сотрудников.
    /// </summary>
    public interface INavigationWorkersListView
    {
        #region Public properties

        /// <summary>
        ///     Модель представления.
        /// </summary>
        INavigationWorkerListViewModel ViewModel { get; }

        #endregion
    }
}
