/*
 * Code-behind that passes the injected view model to the base view and loads the XAML markup.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.ControlViews;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ChooseSummaryReportFormatView.xaml
    /// </summary>
    public partial class ChooseSummaryReportFormatView : BaseView<IChooseSummaryReportFormatViewModel>, INotifyCanCloseView
    {
        public ChooseSummaryReportFormatView(IChooseSummaryReportFormatViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model raises the can-close notifications, so setting its CanCloseDialog is what
        /// closes this dialog.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
