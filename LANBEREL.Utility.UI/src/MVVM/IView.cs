namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// A view bound to a view model of the given type. Regions hold views, and callers reach the
    /// view model of an active view through this interface.
    /// </summary>
    public interface IView<TViewModel>
    {
        TViewModel ViewModel { get; set; }
    }
}
