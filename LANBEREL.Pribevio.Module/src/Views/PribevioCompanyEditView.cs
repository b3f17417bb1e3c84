/*
 * Code-behind that receives the company fund view model through the constructor, hands it to the
 * base view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioCompanyEditViewModel.
    /// </summary>
    public partial class PribevioCompanyEditView : BaseView<IPribevioCompanyEditViewModel>
    {
        public PribevioCompanyEditView(IPribevioCompanyEditViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
