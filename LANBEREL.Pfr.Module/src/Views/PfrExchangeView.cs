/*
 * Code-behind of the PFR exchange view: it hands its injected view model to the base view, then
 * loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Обмен с ПФР.
    /// </summary>
    public partial class PfrExchangeView : BaseView<IPfrExchangeViewModel>
    {
        public PfrExchangeView(IPfrExchangeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
