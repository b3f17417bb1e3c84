/*
 * Code-behind of the template update view: passes its view model to BaseView, then builds the
 * XAML-defined content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IUpdateFsgsTemplateViewModel.
    /// </summary>
    public partial class UpdateFsgsTemplateView : BaseView<IUpdateFsgsTemplateViewModel>
    {
        public UpdateFsgsTemplateView(IUpdateFsgsTemplateViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
