/*
 * Code-behind of the PFR represented company parameters view: it passes its injected view model to
 * the base view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Параметры представляемой организации для ПФР.
    /// </summary>
    public partial class PfrRepresentedCompanyView : BaseView<IPfrRepresentedCompanyViewModel>
    {
        public PfrRepresentedCompanyView(IPfrRepresentedCompanyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
