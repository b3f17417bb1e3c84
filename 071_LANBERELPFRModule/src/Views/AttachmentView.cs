using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Вложение обмена ПФР.
    /// </summary>
    public class AttachmentView : BaseView<IAttachmentViewModel>
    {
        public AttachmentView(IAttachmentViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
