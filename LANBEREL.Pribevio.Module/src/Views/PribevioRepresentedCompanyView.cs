/*
 * Hands the injected view model to the base view, then builds the controls declared in this view's
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioRepresentedCompanyViewModel.
    /// </summary>
    public partial class PribevioRepresentedCompanyView : BaseView<IPribevioRepresentedCompanyViewModel>
    {
        public PribevioRepresentedCompanyView(IPribevioRepresentedCompanyViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
