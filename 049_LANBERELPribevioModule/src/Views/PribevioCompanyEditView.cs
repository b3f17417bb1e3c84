using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioCompanyEditViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioCompanyEditView : BaseView<IPribevioCompanyEditViewModel>
    {
        public PribevioCompanyEditView(IPribevioCompanyEditViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
