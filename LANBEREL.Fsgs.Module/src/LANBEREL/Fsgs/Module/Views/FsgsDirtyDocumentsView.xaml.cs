/*
 * Code-behind for the draft documents list: it sizes the view model's page from the starting
 * window height, then builds the XAML content.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Interaction logic for FsgsDirtyDocumentsView.xaml
    /// </summary>
    public partial class FsgsDirtyDocumentsView
    {
        public FsgsDirtyDocumentsView(IFsgsDirtyDocumentsViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            // 226 units are set aside and each row takes 70; a start height of 926 gives floor(700
            // / 70) = 10 rows per page.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 226) / 70));
            InitializeComponent();
        }
    }
}
