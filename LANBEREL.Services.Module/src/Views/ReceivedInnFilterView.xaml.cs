/*
 * Code-behind of the received-INN filter view: it takes its view model by constructor, hands it to
 * the base view, then loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Представление фильтра полученных ИНН
    /// </summary>
    public partial class ReceivedInnFilterView : BaseView<IReceivedInnFilterViewModel>
    {
        public ReceivedInnFilterView(IReceivedInnFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
