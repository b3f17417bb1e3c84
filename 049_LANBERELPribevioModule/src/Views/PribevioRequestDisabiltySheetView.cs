using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioRequestDisabiltySheetViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioRequestDisabiltySheetView : BaseView<IPribevioRequestDisabiltySheetViewModel>
    {
        public PribevioRequestDisabiltySheetView(IPribevioRequestDisabiltySheetViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
