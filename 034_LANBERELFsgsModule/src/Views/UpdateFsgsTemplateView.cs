using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IUpdateFsgsTemplateViewModel.
    /// </summary>
    public class UpdateFsgsTemplateView : BaseView<IUpdateFsgsTemplateViewModel>
    {
        public UpdateFsgsTemplateView(IUpdateFsgsTemplateViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
