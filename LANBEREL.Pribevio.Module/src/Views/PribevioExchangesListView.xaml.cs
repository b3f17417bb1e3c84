/*
 * Shows the paged list of exchanges. Its code-behind sets the page size from the starting window
 * height and stops clicks and context menus from reaching places they do not belong.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
  /// <summary>
  /// Логика взаимодействия для PribevioExchangesListView.xaml
  /// </summary>
  public partial class PribevioExchangesListView
    : BaseView<IPribevioExchangesListViewModel>
  {
    public PribevioExchangesListView(IPribevioExchangesListViewModel viewModel,
                                IApplicationState appState)
      : base(viewModel)
    {
      // Reserves 192 units for the surrounding layout and fits rows of 32 units into the rest; a
      // start height of 800 gives floor(608 / 32) = 19 items per page.
      viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 192) / 32));

      InitializeComponent();
    }

    private void Details_MouseLeftButtonDown(object sender,
                                             System.Windows.Input.MouseButtonEventArgs e)
    {
      // Marking the click handled stops this routed event from bubbling up to the grid row or any
      // other parent.
      e.Handled = true;
    }

    private void PaginateDataGrid_ContextMenuOpening(object sender,
                                                     ContextMenuEventArgs e)
    {
      // The context menu opens only when the right-clicked element's DataContext is an exchange
      // adapter, meaning a data row; setting Handled on empty space or headers cancels the menu.
      if (!(e.OriginalSource is FrameworkElement) ||
          !((e.OriginalSource as FrameworkElement).DataContext is IExchangeAdapter))
      {
        e.Handled = true;
      }
    }
  }
}
