using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioXmlDocumentViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioXmlDocumentView : BaseView<IPribevioXmlDocumentViewModel>
    {
        public PribevioXmlDocumentView(IPribevioXmlDocumentViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
