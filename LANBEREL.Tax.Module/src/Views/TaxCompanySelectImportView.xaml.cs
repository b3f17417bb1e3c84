/*
 * Code-behind that passes an ITaxCompanySelectImportViewModel to BaseView and loads the XAML
 * layout, with no further logic.
 */
using System.Windows;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Логика взаимодействия для TaxCompanySelectImportView.xaml
    /// </summary>
    public partial class TaxCompanySelectImportView : BaseView<ITaxCompanySelectImportViewModel>
    {
        public TaxCompanySelectImportView(ITaxCompanySelectImportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
