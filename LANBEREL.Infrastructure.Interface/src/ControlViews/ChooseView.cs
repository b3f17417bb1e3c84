/*
 * Defines the WPF view for the choice dialog. The constructor passes its view model to the base
 * view and then builds the visual tree defined in the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
	/// <summary>
	/// Interaction logic for ChooseView.xaml
	/// </summary>
	public partial class ChooseView : BaseView<IChooseViewModel>
	{
		public ChooseView(IChooseViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
