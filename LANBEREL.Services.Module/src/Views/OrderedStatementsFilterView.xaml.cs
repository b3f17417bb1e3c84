/*
 * Code-behind for the ordered statements filter, which passes the injected filter view model to
 * BaseView and then loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление фильтра заказанных выписок
    /// </summary>
    public partial class OrderedStatementsFilterView : BaseView<IStatementsFilterViewModel>
    {
        public OrderedStatementsFilterView(IStatementsFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
