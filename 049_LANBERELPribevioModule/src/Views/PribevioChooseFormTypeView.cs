using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioChooseFormTypeViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioChooseFormTypeView : BaseView<IPribevioChooseFormTypeViewModel>
    {
        public PribevioChooseFormTypeView(IPribevioChooseFormTypeViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
