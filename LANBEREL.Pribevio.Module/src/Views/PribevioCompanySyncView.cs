using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioCompanySyncViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public partial class PribevioCompanySyncView : BaseView<IPribevioCompanySyncViewModel>
    {
        public PribevioCompanySyncView(IPribevioCompanySyncViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
