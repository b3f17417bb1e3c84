/*
 * Sizes the view model's page from the window's start height, then loads the markup; left clicks
 * on details are kept from reaching parent elements.
 */
using System;
using System.Windows.Input;
using LANBEREL.Edo.Module.ViewModels;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для EdoExchangesListView.xaml
    /// </summary>
    public partial class EdoExchangesListView : BaseView<IEdoExchangesListViewModel>
    {
        public EdoExchangesListView(IEdoExchangesListViewModel viewModel, IApplicationState appState) : base(viewModel)
        {
            // Rounded down, so a start height of 800 gives (800 - 192) / 32 = 19 items.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 192d) / 32d));
            InitializeComponent();
        }

        private void Details_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking it handled stops this routed event from bubbling to parent elements.
            e.Handled = true;
        }
    }
}
