using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioInfoRequestParamsViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioInfoRequestParamsView : BaseView<IPribevioInfoRequestParamsViewModel>
    {
        public PribevioInfoRequestParamsView(IPribevioInfoRequestParamsViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
