/*
 * View for the attachments dialog of an exchange. It only initializes its markup and passes the
 * model to BaseView.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Список вложений обмена ПФР.
    /// </summary>
    internal partial class PfrExchangeAttachmentsListView : BaseView<IPfrExchangeAttachmentsListViewModel>
    {
        public PfrExchangeAttachmentsListView(IPfrExchangeAttachmentsListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
