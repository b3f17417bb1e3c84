/*
 * WPF view for the exchange status dialog: the base class receives the injected view model, and
 * InitializeComponent loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IChangeExchangeStatusViewModel.
    /// </summary>
    public partial class ChangeExchangeStatusView : BaseView<IChangeExchangeStatusViewModel>
    {
        public ChangeExchangeStatusView(IChangeExchangeStatusViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
