using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IAttachmentsListViewModel (разметка не задана: модель представления отображается шаблоном данных).
    /// </summary>
    public class AttachmentsListView : BaseView<IAttachmentsListViewModel>
    {
        public AttachmentsListView(IAttachmentsListViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
