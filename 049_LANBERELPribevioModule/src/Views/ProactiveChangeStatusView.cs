using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IProactiveChangeStatusViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class ProactiveChangeStatusView : BaseView<IProactiveChangeStatusViewModel>
    {
        public ProactiveChangeStatusView(IProactiveChangeStatusViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
