using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDocumentCheckViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public partial class PribevioDocumentCheckView : BaseView<IPribevioDocumentCheckViewModel>
    {
        public PribevioDocumentCheckView(IPribevioDocumentCheckViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
