using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IExchangeCommentViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class ExchangeCommentView : BaseView<IExchangeCommentViewModel>
    {
        public ExchangeCommentView(IExchangeCommentViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
