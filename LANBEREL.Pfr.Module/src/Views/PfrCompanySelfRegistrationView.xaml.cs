/*
 * Code-behind that passes the injected view model to the base view and then builds the
 * XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace LANBEREL.Pfr.Module.Views
{
	public partial class PfrCompanySelfRegistrationView : Utility.MVVM.BaseView<IPfrCompanySelfRegistrationViewModel>
	{
		public PfrCompanySelfRegistrationView(IPfrCompanySelfRegistrationViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
	}
}
