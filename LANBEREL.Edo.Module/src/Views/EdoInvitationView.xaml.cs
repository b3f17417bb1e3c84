/*
 * Code-behind for the invitation view: hands the injected view model to BaseView, then loads the
 * XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
	/// <summary>
	/// Interaction logic for EdoInvitationView.xaml
	/// </summary>
	public partial class EdoInvitationView : BaseView<IEdoInvitationViewModel>
	{
		public EdoInvitationView(IEdoInvitationViewModel model)
			: base(model)
		{
			InitializeComponent();
		}
	}

}
