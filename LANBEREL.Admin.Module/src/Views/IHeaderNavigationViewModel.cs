namespace LANBEREL.Admin.Module.Views
{
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Navigation header of the admin program's main window.
    /// </summary>
    public interface IHeaderNavigationViewModel : IViewModel
    {
    }
}
