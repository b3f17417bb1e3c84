using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using LANBEREL.WpfFormEngine.FormBuild;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Обозначает ViewModel для диалога
    /// с навигационной панелью. 
    /// </summary>
    public interface INavigationDialogViewModel : IViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Адаптер управляющий навигационной панелью.
        /// </summary>
        INavigationLink NavigationRoot { get;}
    }
}
