/*
 * Code-behind for the document list. It sizes the page from the window's starting height before
 * loading the XAML and stops clicks on the details element from bubbling. It also cancels the
 * grid's context menu unless the right-click lands on an element bound to a document adapter.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

#endregion

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    ///     Логика взаимодействия для PfrDocumentsListView.xaml
    /// </summary>
    public partial class PfrDocumentsListView : BaseView<IPfrDocumentsListViewModel>
    {
        public PfrDocumentsListView(IPfrDocumentsListViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            // Example: a starting height of 900 gives floor((900 - 210) / 30) = 23 items per page.
            // It is set before InitializeComponent builds the view.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 210d) / 30d));
            InitializeComponent();
        }

        private void Details_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			// Marking the event handled stops the click from bubbling to parent elements.
			e.Handled = true;
        }

        private void PaginateDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
			// Blocks the menu when the source is not a FrameworkElement or its DataContext is not
			// an IDocumentAdapter, so empty grid areas and headers get no menu.
			if ( !( e.OriginalSource is FrameworkElement ) ||
				!( ( e.OriginalSource as FrameworkElement ).DataContext is IDocumentAdapter ) ) {
                e.Handled = true;
			}
		}
    }
}
