using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioReportParamsViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioReportCreationParamsView : BaseView<IPribevioReportParamsViewModel>
    {
        public PribevioReportCreationParamsView(IPribevioReportParamsViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
