using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioWorkersSelectionViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioWorkersSelectionView : BaseView<IPribevioWorkersSelectionViewModel>
    {
        public PribevioWorkersSelectionView(IPribevioWorkersSelectionViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
