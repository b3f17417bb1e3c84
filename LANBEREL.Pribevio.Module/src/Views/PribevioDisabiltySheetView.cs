/*
 * Hosts the view model of a single sick-leave sheet: the base view receives the injected view
 * model and the markup is loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDisabiltySheetViewModel.
    /// </summary>
    public partial class PribevioDisabiltySheetView : BaseView<IPribevioDisabiltySheetViewModel>
    {
        public PribevioDisabiltySheetView(IPribevioDisabiltySheetViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
