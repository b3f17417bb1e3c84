/*
 * Code-behind for the dirty documents view. Before loading its XAML, it sizes the view model's
 * page from the starting window height.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Infrastructure.Interface.ControlViews;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;
using System;
using LANBEREL.PresentationLibrary;
using LANBEREL.Utility;
using System.Windows.Controls;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;

namespace LANBEREL.Pfr.Module.Views
{
	/// <summary>
	/// Логика взаимодействия для PfrDirtyDocumentsView.xaml
	/// </summary>
	public partial class PfrDirtyDocumentsView : BaseView<IPfrDirtyDocumentsViewModel>
	{
		public PfrDirtyDocumentsView(IPfrDirtyDocumentsViewModel viewModel, IApplicationState appState) : base(viewModel)
		{			
			// Reserves 256 units and allots 70 per row, rounding down. A start height of 886 gives
			// (886 - 256) / 70 = 9 items, and heights below 256 give a negative count.
			viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 256) / 70));
			InitializeComponent();
		}

	}
}
