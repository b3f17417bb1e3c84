/*
 * Hosts the self-registration screen: it receives its view model by injection and passes it to
 * BaseView before InitializeComponent loads the XAML.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for TaxCompanySelfRegistrationView.xaml
    /// </summary>
    public partial class TaxCompanySelfRegistrationView : BaseView<ITaxCompanySelfRegistrationViewModel>
    {
        #region Constructors

        public TaxCompanySelfRegistrationView(ITaxCompanySelfRegistrationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        #endregion
    }
}
