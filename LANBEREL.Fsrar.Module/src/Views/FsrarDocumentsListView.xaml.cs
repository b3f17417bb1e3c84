/*
 * Works out how many list rows fit in the window's starting height and hands that count to the
 * view model as its page size, then builds the view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.PresentationLibrary;
using LANBEREL.Utility.MVVM;


namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Interaction logic for FsrarDocumentsListView.xaml
    /// </summary>
    internal partial class FsrarDocumentsListView : BaseView<IFsrarDocumentsListViewModel>
    {
        public FsrarDocumentsListView(IFsrarDocumentsListViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            var itemHeight = 70d;
            var itemAdditionalHeight = 276d;
            // For example, a starting height of 1000 gives (1000 - 276) / 70 ≈ 10.34, floored to
            // 10 items per page.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - itemAdditionalHeight) / itemHeight));
            this.InitializeComponent();
        }
    }
}
