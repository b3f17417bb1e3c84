using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDocumentViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioDocumentView : BaseView<IPribevioDocumentViewModel>
    {
        public PribevioDocumentView(IPribevioDocumentViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
