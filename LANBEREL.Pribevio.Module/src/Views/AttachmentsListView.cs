/*
 * View code-behind: takes its view model by constructor injection, hands it to the base view, then
 * loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IAttachmentsListViewModel.
    /// </summary>
    public partial class AttachmentsListView : BaseView<IAttachmentsListViewModel>
    {
        public AttachmentsListView(IAttachmentsListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
