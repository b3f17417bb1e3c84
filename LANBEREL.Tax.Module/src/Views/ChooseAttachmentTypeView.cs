/*
 * Code-behind of a view that takes its IChooseAttachmentTypeViewModel in the constructor, passes
 * it to BaseView and then builds its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IChooseAttachmentTypeViewModel.
    /// </summary>
    public partial class ChooseAttachmentTypeView : BaseView<IChooseAttachmentTypeViewModel>
    {
        public ChooseAttachmentTypeView(IChooseAttachmentTypeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
