/*
 * Code-behind for the transaction attachments list: it hands the list view model to BaseView, then
 * loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Представление списка вложений транзакции.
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
