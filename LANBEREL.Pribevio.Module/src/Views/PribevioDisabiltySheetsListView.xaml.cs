/*
 * Displays the paged list of disability sheets over its view model. At construction it sets the
 * page size from the window's start height, and when disposed it also disposes the view model.
 */
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Unity;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представляет представление для списка листков нетрудоспособности.
    /// </summary>
    public partial class PribevioDisabiltySheetsListView : BaseView<IPribevioDisabiltySheetsListViewModel>, IDisposable
    {
        #region Конструкторы

        /// <summary>
        /// Инициализирует новый экземпляр класса PribevioDisabiltySheetsListView.
        /// </summary>
        /// <param name="viewModel">Модель представления.</param>
        public PribevioDisabiltySheetsListView(IPribevioDisabiltySheetsListViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            this.InitializeComponent();

            // Page size is (WindowStartHeight − 192) / 32, floored. For example, a start height of
            // 1000 gives floor(808 / 32) = floor(25.25) = 25 items per page.
            viewModel.ItemsPerPage = Convert.ToInt32((Math.Floor((appState.WindowStartHeight - 192d) / 32d)));
        }

        #endregion

        #region Методы

        public void Dispose()
        {
            this.ViewModel.Dispose();
        }

        #endregion

        private void Details_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the left-button press handled stops this routed event from bubbling further
            // up the visual tree.
            e.Handled = true;
        }
    }
}
