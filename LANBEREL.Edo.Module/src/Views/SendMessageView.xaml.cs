/*
 * A message-sending view that sizes its page from the window's starting height and toggles an
 * overflow popup from two buttons.
 */
using LANBEREL.Edo.Module.ViewModels;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using System;
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.Edo.Module.Views
{
    public partial class SendMessageView : BaseView<ISendMessageViewModel>
    {
        public SendMessageView(ISendMessageViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            InitializeComponent();
            // BaseDocOpenView корректирует эту величину, так как ViewModel общая, то здесь задаём значение для EDO
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 550d) / 72d));
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OverflowPopup.IsOpen = true;
        }
        /// <summary>
        /// Choosing to create a UPD here only closes the popup.
        /// </summary>
        private void Create_UPD_Click(object sender, RoutedEventArgs e)
        {
            OverflowPopup.IsOpen = false;
        }
    }
}
