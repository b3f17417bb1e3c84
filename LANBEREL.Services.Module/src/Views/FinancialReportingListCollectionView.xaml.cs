/*
 * Code-behind for the received financial statements list: it passes the injected view model to
 * BaseView and then loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление списка полученной бухгалтерской отчетности
    /// </summary>
    public partial class FinancialReportingListCollectionView : BaseView<IFinRepListCollectionViewModel>
    {
        public FinancialReportingListCollectionView(IFinRepListCollectionViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
