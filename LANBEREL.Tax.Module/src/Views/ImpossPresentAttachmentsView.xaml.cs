/*
 * Code-behind that passes the injected IImpossPresentAttachmentsViewModel to BaseView, then builds
 * the view's XAML content.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class ImpossPresentAttachmentsView : BaseView<IImpossPresentAttachmentsViewModel>
    {
        public ImpossPresentAttachmentsView(IImpossPresentAttachmentsViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
