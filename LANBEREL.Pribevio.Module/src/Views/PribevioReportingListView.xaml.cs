/*
 * Hands its view model to the base view, sets the grid's page size from the application's starting
 * window height, and filters mouse and context-menu events coming from the grid.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LANBEREL.Pribevio.Module.Views
{
    internal partial class PribevioReportingListView : BaseView<IPribevioReportingListViewModel>
    {

        public PribevioReportingListView(IPribevioReportingListViewModel viewModel, IApplicationState appState) : base(viewModel)
        {
            // Reserves 192 units for surrounding layout and fits 32-unit rows in the rest,
            // rounding down; for example, a height of 832 gives (832 - 192) / 32 = 20 items per
            // page.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 192.0) / 32.0));
            InitializeComponent();
        }

        private void Details_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            => e.Handled = true;

        private void PaginateDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The menu opens only when the clicked element's data context is a row adapter; clicks
            // on anything else cancel it.
            if ((!(e.OriginalSource is FrameworkElement fe) || !(fe.DataContext is IPribevioReportingListAdapter)))
                e.Handled = true;
        }
    }
}
