/*
 * Code-behind for contractor routes; the base view receives the routes view model, then the markup
 * is loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoContractorRoutesView : BaseView<IEdoContractorRoutesViewModel>
    {
        public EdoContractorRoutesView(IEdoContractorRoutesViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
