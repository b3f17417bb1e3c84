/*
 * Creates the hidden-error list view and sets its page size from the window's start height before
 * the XAML is loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using LANBEREL.Utility.MVVM;
using LANBEREL.Repository.Constants;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for HiddenErrorListView.xaml
    /// </summary>
    public partial class HiddenErrorListView : BaseView<IHiddenErrorListViewModel>
    {
        public HiddenErrorListView(IHiddenErrorListViewModel viewModel, IApplicationState appState)
            :base(viewModel)
        {
            // Reserves 276 units of height and gives 80 to each item. Example: a height of 836
            // gives (836 − 276) / 80 = 7 items per page. Heights below 356 give zero, and heights
            // below 276 give a negative count.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 276d) / 80d));
            InitializeComponent();

        }
    }
}
