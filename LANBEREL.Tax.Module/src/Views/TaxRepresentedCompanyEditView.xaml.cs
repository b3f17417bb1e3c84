/*
 * Code-behind for the represented-company edit view: the injected view model goes to BaseView,
 * then InitializeComponent builds the XAML-defined layout.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Interaction logic for TaxRepresentedCompanyEditView.xaml
    /// </summary>
    public partial class TaxRepresentedCompanyEditView : BaseView<ITaxRepresentedCompanyEditViewModel>
    {
        public TaxRepresentedCompanyEditView(ITaxRepresentedCompanyEditViewModel viewModel) :
            base(viewModel)
        {
            InitializeComponent();    
        }
    }
}
