/*
 * Code-behind that receives the form choice view model through the constructor, hands it to the
 * base view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioChooseFormTypeViewModel.
    /// </summary>
    public partial class PribevioChooseFormTypeView : BaseView<IPribevioChooseFormTypeViewModel>
    {
        public PribevioChooseFormTypeView(IPribevioChooseFormTypeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
