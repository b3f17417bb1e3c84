using System.Windows;
using System.Windows.Media.Animation;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ReportingManagementView.xaml
    /// </summary>
    public partial class ReportingManagementView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportingManagementView" /> class.
        /// </summary>
        public ReportingManagementView(IReportingManagementViewModel viewModel)
            : base(viewModel)
        {
            // The view model goes to the base view first, so the XAML loaded here binds to it
            // straight away.
            InitializeComponent();
        }
    }
}
