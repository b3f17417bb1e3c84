using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IExchangeDocumentViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class ExchangeDocumentView : BaseView<IExchangeDocumentViewModel>
    {
        public ExchangeDocumentView(IExchangeDocumentViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
