/*
 * Code-behind binding the attachment groups list view to its injected view model.
 */
using LANBEREL.Utility.MVVM;
using System.Windows.Controls;

namespace LANBEREL.Tax.Module.Views
{
    public partial class AttachmentGroupsListView : BaseView<IAttachmentGroupsListViewModel>
    {
        public AttachmentGroupsListView(IAttachmentGroupsListViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
