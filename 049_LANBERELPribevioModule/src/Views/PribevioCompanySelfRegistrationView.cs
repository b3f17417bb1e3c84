using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioCompanySelfRegistrationViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioCompanySelfRegistrationView : BaseView<IPribevioCompanySelfRegistrationViewModel>
    {
        public PribevioCompanySelfRegistrationView(IPribevioCompanySelfRegistrationViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
