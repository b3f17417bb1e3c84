/*
 * Sets the view model's page size from the window's starting height, then loads the XAML content.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Interaction logic for DirtyDocumentsListView.xaml
	/// </summary>
	public partial class DirtyDocumentsListView : BaseView<IDirtyDocumentsListViewModel>
	{
		public DirtyDocumentsListView(IDirtyDocumentsListViewModel viewModel, IApplicationState appState) : base(viewModel)
		{
			// A start height of 1000 gives floor(674 / 65.0) = 10 items per page.
			viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 326) / 65.0));
			InitializeComponent();
		}
	}
}
