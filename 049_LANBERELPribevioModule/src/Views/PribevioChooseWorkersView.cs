using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioChooseWorkersViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioChooseWorkersView : BaseView<IPribevioChooseWorkersViewModel>
    {
        public PribevioChooseWorkersView(IPribevioChooseWorkersViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
