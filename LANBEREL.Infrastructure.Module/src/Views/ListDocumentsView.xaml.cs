/*
 * Code-behind for the document list view: it sizes the view model's pages from the window's start
 * height, hides document details whenever a context menu shows or hides, stops clicks on details
 * from bubbling, and lets the grid's context menu open only over document items.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using System.Windows.Input;
using System;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представление для отображения списка документов
    /// </summary>
    public partial class ListDocumentsView : BaseView<IDocumentsListViewModel>
    {
        private readonly IDocumentsListViewModel _viewModel;

        /// <summary>
        /// Создание представления для отображения списка документов
        /// </summary>
        /// <param name="viewModel">Модель представления</param>
        public ListDocumentsView(IDocumentsListViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            _viewModel = viewModel;
            // Each row takes 32 units after 190 are reserved, and the floor drops a partial row: a
            // height of 830 gives 640 / 32 = 20 items per page.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 190) / 32));
            InitializeComponent();                                  
        }
    
        private void ContextMenu_IsVisibleChanged(object sender, RoutedEventArgs e)
        {
            _viewModel.HideDetails();
        }

        private void Details_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the routed event handled keeps the click from reaching parent elements.
            e.Handled = true;
        }

    private void PaginateDataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
    {      
      // A right-click on a row bound to a document adapter opens the menu, and any other source
      // has it suppressed below.
      if (e.OriginalSource is FrameworkElement && ((FrameworkElement)e.OriginalSource).DataContext is IDocumentInfoAdapter)
        return;

      e.Handled = true;
    }

    }
}
