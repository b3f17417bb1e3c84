/*
 * Code-behind of the PFR response confirmation view: it passes its injected view model to the base
 * view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Подтверждение ответа ПФР.
    /// </summary>
    public partial class PfrResponceConfirmView : BaseView<IPfrResponceConfirmViewModel>
    {
        public PfrResponceConfirmView(IPfrResponceConfirmViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
