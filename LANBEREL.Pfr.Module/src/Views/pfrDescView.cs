/*
 * View of a PFR transaction description, bound to the view model given to the base view.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Описание транзакции ПФР.
    /// </summary>
    public partial class pfrDescView : BaseView<IpfrDescViewModel>
    {
        public pfrDescView(IpfrDescViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
