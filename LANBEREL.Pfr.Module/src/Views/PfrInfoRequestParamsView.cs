/*
 * Code-behind of the PFR request parameters view: it passes its injected view model to the base
 * view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Параметры запроса в ПФР.
    /// </summary>
    public partial class PfrInfoRequestParamsView : BaseView<IPfrInfoRequestParamsViewModel>
    {
        public PfrInfoRequestParamsView(IPfrInfoRequestParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
