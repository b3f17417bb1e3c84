/*
 * Code-behind for the SMS confirmation view: the constructor hands the injected view model to
 * BaseView, then loads the markup with InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Логика взаимодействия для SmsConfirmView.xaml
    /// </summary>
    public partial class SmsConfirmView : BaseView<ISmsConfirmViewModel>
    {
        public SmsConfirmView(ISmsConfirmViewModel viewModel)
			: base(viewModel)
		{
			InitializeComponent();
		}
    }
}
