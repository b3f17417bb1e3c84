/*
 * WPF view for tax company sync settings; hands its view model to BaseView, then loads the XAML.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class TaxCompanySynsView : BaseView<ITaxCompanySynsViewModel>
    {
        public TaxCompanySynsView(ITaxCompanySynsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
