/*
 * Code-behind for an internal WPF view: the constructor passes the injected filter view model to
 * BaseView, then builds the XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Interaction logic for PribevioReportingFilterView.xaml
    /// </summary>
    internal partial class PribevioReportingFilterView : BaseView<IPribevioReportingFilterViewModel>
    {
        public PribevioReportingFilterView(IPribevioReportingFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
