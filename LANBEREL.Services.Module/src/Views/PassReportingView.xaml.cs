/*
 * Code-behind for the pass-reporting view: the constructor hands the injected view model to
 * BaseView and then loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для PassReportingView.xaml
    /// </summary>
    public partial class PassReportingView : BaseView<IPassReportingViewModel>
    {
        public PassReportingView(IPassReportingViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
