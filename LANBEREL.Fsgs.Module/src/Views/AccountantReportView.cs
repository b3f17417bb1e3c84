/*
 * WPF view bound to an IAccountantReportViewModel; the constructor hands it to BaseView and then
 * builds the controls defined in markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IAccountantReportViewModel.
    /// </summary>
    public partial class AccountantReportView : BaseView<IAccountantReportViewModel>
    {
        public AccountantReportView(IAccountantReportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
