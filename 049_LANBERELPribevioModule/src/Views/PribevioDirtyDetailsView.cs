using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDirtyDetailsViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class PribevioDirtyDetailsView : BaseView<IPribevioDirtyDetailsViewModel>
    {
        public PribevioDirtyDetailsView(IPribevioDirtyDetailsViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
