/*
 * Code-behind for the company PFR settings view. It receives its view model, passes it to BaseView
 * and then loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Представление параметров организации для ПФР.
    /// </summary>
    public partial class PfrCompanyEditView : BaseView<IPfrCompanyEditViewModel>
    {
        public PfrCompanyEditView(IPfrCompanyEditViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
