/*
 * View for sending a statement to the PFR: the given view model goes to the base view, then markup
 * loads.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Отправка заявления в ПФР.
    /// </summary>
    public partial class PfrSendStatementView : BaseView<IPfrSendStatementViewModel>
    {
        public PfrSendStatementView(IPfrSendStatementViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
