/*
 * Code-behind for the concessional professions letter view: it passes the view model to BaseView
 * and loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public partial class ConcesProfessionsView : BaseView<IConcesProfessionsViewModel>
    {
        public ConcesProfessionsView(IConcesProfessionsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
