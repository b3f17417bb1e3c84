/*
 * Code-behind for the main company view: the constructor hands the injected view model to
 * BaseView, then loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for MainCompanyView.xaml
    /// </summary>
    public partial class MainCompanyView : BaseView<IMainCompanyViewModel>
    {
        public MainCompanyView(IMainCompanyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
