/*
 * Code-behind that takes the worker choice view model by constructor injection, hands it to the
 * base view and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioChooseWorkersViewModel.
    /// </summary>
    public partial class PribevioChooseWorkersView : BaseView<IPribevioChooseWorkersViewModel>
    {
        public PribevioChooseWorkersView(IPribevioChooseWorkersViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
