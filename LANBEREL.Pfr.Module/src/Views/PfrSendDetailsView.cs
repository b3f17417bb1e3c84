/*
 * Code-behind of the PFR send details view: it passes its injected view model to the base view and
 * loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Подробности отправки в ПФР.
    /// </summary>
    public partial class PfrSendDetailsView : BaseView<IPfrSendDetailsViewModel>
    {
        public PfrSendDetailsView(IPfrSendDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
