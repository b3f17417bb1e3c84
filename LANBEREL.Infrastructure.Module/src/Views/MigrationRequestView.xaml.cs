/*
 * Code-behind that hands the injected IMigrationRequestViewModel to BaseView and then loads the
 * view's XAML through InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
	/// <summary>
	/// Interaction logic for MigrationRequestView.xaml
	/// </summary>
	public partial class MigrationRequestView : BaseView<IMigrationRequestViewModel>
    {
        public MigrationRequestView(IMigrationRequestViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
