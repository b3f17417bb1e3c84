using System.Windows.Controls;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Root of the views written in XAML (<c>&lt;mvvm:BaseView x:TypeArguments="..."&gt;</c>). The
    /// view model given to the constructor becomes the DataContext before the derived view loads
    /// its XAML, so the bindings find it from the start.
    /// </summary>
    public class BaseView<TViewModel> : UserControl, IView<TViewModel>
    {
        public BaseView(TViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// Kept in the DataContext, so setting either one changes both.
        /// </summary>
        public TViewModel ViewModel
        {
            get { return DataContext is TViewModel ? (TViewModel)DataContext : default(TViewModel); }
            set { DataContext = value; }
        }
    }
}
