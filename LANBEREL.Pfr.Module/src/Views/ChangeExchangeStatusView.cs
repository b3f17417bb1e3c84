/*
 * Hosts the PFR exchange status change dialog: the constructor hands the view model to BaseView,
 * then loads the view's markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Изменение статуса обмена ПФР.
    /// </summary>
    internal partial class ChangeExchangeStatusView : BaseView<IChangeExchangeStatusViewModel>
    {
        public ChangeExchangeStatusView(IChangeExchangeStatusViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
