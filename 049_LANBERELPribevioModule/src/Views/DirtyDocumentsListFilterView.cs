using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDirtyDocumentsListFilterViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class DirtyDocumentsListFilterView : BaseView<IPribevioDirtyDocumentsListFilterViewModel>
    {
        public DirtyDocumentsListFilterView(IPribevioDirtyDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
