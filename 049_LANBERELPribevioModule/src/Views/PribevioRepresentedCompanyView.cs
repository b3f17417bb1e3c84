using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioRepresentedCompanyViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioRepresentedCompanyView : BaseView<IPribevioRepresentedCompanyViewModel>
    {
        public PribevioRepresentedCompanyView(IPribevioRepresentedCompanyViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
