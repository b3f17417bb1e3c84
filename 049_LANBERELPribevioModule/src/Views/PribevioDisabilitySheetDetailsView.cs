using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDisabilitySheetDetailsViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioDisabilitySheetDetailsView : BaseView<IPribevioDisabilitySheetDetailsViewModel>
    {
        public PribevioDisabilitySheetDetailsView(IPribevioDisabilitySheetDetailsViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
