/*
 * Shows ITaxChoose1110301ViewModel: the constructor passes the model to BaseView, then
 * InitializeComponent loads the view's markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxChoose1110301ViewModel.
    /// </summary>
    public partial class TaxChoose1110301View : BaseView<ITaxChoose1110301ViewModel>
    {
        public TaxChoose1110301View(ITaxChoose1110301ViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
