/*
 * Hands the injected view model to the base view, then builds the controls declared in this view's
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioRequestDisabiltySheetViewModel.
    /// </summary>
    public partial class PribevioRequestDisabiltySheetView : BaseView<IPribevioRequestDisabiltySheetViewModel>
    {
        public PribevioRequestDisabiltySheetView(IPribevioRequestDisabiltySheetViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
