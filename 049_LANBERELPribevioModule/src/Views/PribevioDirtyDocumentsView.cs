using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDirtyDocumentsViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioDirtyDocumentsView : BaseView<IPribevioDirtyDocumentsViewModel>
    {
        public PribevioDirtyDocumentsView(IPribevioDirtyDocumentsViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
