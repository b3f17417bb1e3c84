/*
 * Code-behind for a view that hands its injected view model to the base view and loads the XAML
 * layout.
 */
using System.Windows;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views {
    public partial class ActualReportingView : BaseView<IActualReportingViewModel> {
        public ActualReportingView(IActualReportingViewModel viewModel)
            : base(viewModel) {
            InitializeComponent();
        }
    }
}
