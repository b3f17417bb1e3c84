/*
 * Code-behind for the credit standing view: the constructor passes the injected
 * ICreditStandingViewModel to the BaseView constructor, then InitializeComponent builds the layout
 * defined in the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
	/// <summary>
	/// Логика взаимодействия для CreditStandingView.xaml
	/// </summary>
	public partial class CreditStandingView : BaseView<ICreditStandingViewModel>
	{
		#region Конструктор

		public CreditStandingView(ICreditStandingViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}

		#endregion
	}
}
