/*
 * Code-behind for the greeting view; it gets its view model from the constructor and hands it to
 * BaseView.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for GreetingView.xaml
    /// </summary>
    public partial class GreetingView : BaseView<IGreetingViewModel>
    {
        public GreetingView(IGreetingViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
