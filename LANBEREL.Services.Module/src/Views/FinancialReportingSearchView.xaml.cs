/*
 * Code-behind for the financial reporting search, which passes the injected view model to BaseView
 * and then loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление поиска бухгалтерской отчетности
    /// </summary>
    public partial class FinancialReportingSearchView : BaseView<IFinRepSearchViewModel>
    {
        public FinancialReportingSearchView(IFinRepSearchViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
