/*
 * Code-behind for the import report view, which sizes the view model's paging from the window
 * height the application started with.
 */
using System;
using System.Windows;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ImportReportView.xaml
    /// </summary>
    public partial class ImportReportView:BaseView<ImportReportViewModel>
    {
        public ImportReportView(ImportReportViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            InitializeComponent();
            // 300 units are reserved and each item takes 70, so a start height of 1000 gives
            // floor(700/70) = 10 items per page; heights under 370 give zero or less.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 300d)/70d));
        }
    }
}
