/*
 * Code-behind of the PFR letter parameters view: it passes its injected view model to the base
 * view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Параметры письма в ПФР.
    /// </summary>
    public partial class PfrLetterParamsView : BaseView<IPfrLetterParamsViewModel>
    {
        public PfrLetterParamsView(IPfrLetterParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
