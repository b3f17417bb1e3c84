/*
 * Hands the injected view model to the base view, then builds the controls declared in this view's
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioInfoRequestParamsViewModel.
    /// </summary>
    public partial class PribevioInfoRequestParamsView : BaseView<IPribevioInfoRequestParamsViewModel>
    {
        public PribevioInfoRequestParamsView(IPribevioInfoRequestParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
