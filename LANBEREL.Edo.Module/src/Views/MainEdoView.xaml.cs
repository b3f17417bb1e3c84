/*
 * Main view code-behind: the base view takes the view model, then the markup loads.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class MainEdoView : BaseView<IMainEdoViewModel>
    {
        public MainEdoView(IMainEdoViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
