using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IChangeExchangeStatusViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class ChangeExchangeStatusView : BaseView<IChangeExchangeStatusViewModel>
    {
        public ChangeExchangeStatusView(IChangeExchangeStatusViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
