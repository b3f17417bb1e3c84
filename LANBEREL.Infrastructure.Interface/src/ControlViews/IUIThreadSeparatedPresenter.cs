namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Интерфейс для связанной пары представления и презентера который должны
    /// работать в одном потоке.
    /// </summary>
    public interface IUIThreadSeparatedPresenter
    {
        /// <summary>
        /// Binds the view so presenter and view work on the same thread.
        /// </summary>
        void SetView(UiThreadSeparatedView view);
    }
}
