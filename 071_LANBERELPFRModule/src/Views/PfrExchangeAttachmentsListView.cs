using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Список вложений обмена ПФР.
    /// </summary>
    internal class PfrExchangeAttachmentsListView : BaseView<IPfrExchangeAttachmentsListViewModel>
    {
        public PfrExchangeAttachmentsListView(IPfrExchangeAttachmentsListViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
