/*
 * Builds the ordered statements view and sets the view model's page size from the window height
 * before the XAML is loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Services.Module.Views
{
    public partial class OrderedStatementsView : BaseView<IOrderedStatementsViewModel>
    {
        public OrderedStatementsView(IOrderedStatementsViewModel viewModel, IApplicationState appState):base(viewModel)
        {
            // Rows per page are (height − 190) / 32, floored; a start height of 830 gives 640 / 32
            // = 20 items.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 190) / 32));

            InitializeComponent();
        }
    }
}
