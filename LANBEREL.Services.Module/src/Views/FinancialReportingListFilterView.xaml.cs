/*
 * Code-behind for the received statements filter, which passes its injected view model to BaseView
 * before loading the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление фильтра полученной бухгалтерской отчетности
    /// </summary>
    public partial class FinancialReportingListFilterView : BaseView<IFinRepListFilterViewModel>
    {
        public FinancialReportingListFilterView(IFinRepListFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
