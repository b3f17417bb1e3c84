/*
 * Hands the injected view model to the base view, then builds the controls declared in this view's
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioWorkersSelectionViewModel.
    /// </summary>
    public partial class PribevioWorkersSelectionView : BaseView<IPribevioWorkersSelectionViewModel>
    {
        public PribevioWorkersSelectionView(IPribevioWorkersSelectionViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
