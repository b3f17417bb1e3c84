/*
 * Hosts the view model for a sick-leave sheet's details: the base view receives the injected view
 * model, then the markup is loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDisabilitySheetDetailsViewModel.
    /// </summary>
    public partial class PribevioDisabilitySheetDetailsView : BaseView<IPribevioDisabilitySheetDetailsViewModel>
    {
        public PribevioDisabilitySheetDetailsView(IPribevioDisabilitySheetDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
