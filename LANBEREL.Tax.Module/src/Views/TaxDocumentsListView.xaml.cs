/*
 * Code-behind for the tax document list: it sets the page size from the window height and limits
 * mouse and context-menu events.
 */
using System;
using System.Windows;
using System.Windows.Input;

using LANBEREL.Utility.MVVM;

using LANBEREL.Infrastructure.Interface.Entities;


namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для TaxDocumentsListView.xaml
    /// </summary>
    public partial class TaxDocumentsListView : BaseView<ITaxDocumentsListViewModel>
    {
        public TaxDocumentsListView(ITaxDocumentsListViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            // Fits the page size to the starting window height in rows of 30 after 210 units for
            // the rest of the layout: a height of 915 gives 705 / 30 = 23.5, rounded down to 23
            // rows.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 210) / 30));
            
            InitializeComponent();
        }

        private void Details_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marks the click as handled so it does not bubble up to parent elements such as the
            // grid row.
            e.Handled = true;
        }

        private void PaginateDataGrid_ContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            var element = e.OriginalSource as FrameworkElement;
            // Cancels the menu unless the click was on an element bound to an IDocumentAdapter, so
            // empty space or headers get no menu.
            if (element == null || !(element.DataContext is IDocumentAdapter))
            {
                e.Handled = true;
            }
        }

    }

    
}
