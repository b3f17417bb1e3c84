/*
 * Code-behind for the theme notice dialog, internal to the module: it passes its view model to
 * BaseView, loads the XAML and returns that view model as the close-notification source.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ThemeNotifyView.xaml
    /// </summary>
    internal partial class ThemeNotifyView : BaseView<IThemeNotifyViewModel>, INotifyCanCloseView
    {
        public ThemeNotifyView(IThemeNotifyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
