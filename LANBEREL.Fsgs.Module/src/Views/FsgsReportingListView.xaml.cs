/*
 * Code-behind for the reporting list view. It sizes the page from the window height and handles
 * two mouse events on the paginated grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для FsgsReportingListView.xaml
    /// </summary>
    internal partial class FsgsReportingListView : BaseView<IFsgsReportingListViewModel>
    {
        public FsgsReportingListView(IFsgsReportingListViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            // The page size comes from the starting window height. For a height of 800: (800 −
            // 192) / 32 = 19, so 19 items per page.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 192) / 32));

            InitializeComponent();
        }

        private void Details_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the click as handled stops it from bubbling to parent elements.
            e.Handled = true;
        }

        private void PaginateDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The context menu opens only when the right-click lands on an element bound to a
            // reporting record adapter, such as a data row. Clicks on a header or empty space are
            // suppressed.
            if (!(e.OriginalSource is FrameworkElement)
                || !(((FrameworkElement)e.OriginalSource).DataContext is IFsgsReportingInfoAdapter))
            {
                e.Handled = true;
            }
        }
    }
}
