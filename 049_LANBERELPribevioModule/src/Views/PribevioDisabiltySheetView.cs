using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDisabiltySheetViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioDisabiltySheetView : BaseView<IPribevioDisabiltySheetViewModel>
    {
        public PribevioDisabiltySheetView(IPribevioDisabiltySheetViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
