using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDirtyDocumentsViewModel.
    /// </summary>
    public partial class PribevioDirtyDocumentsView : BaseView<IPribevioDirtyDocumentsViewModel>
    {
        public PribevioDirtyDocumentsView(IPribevioDirtyDocumentsViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            // The page size is fixed once from the window height at application start, as the
            // exchanges list sets it: 192 px of surrounding chrome, 32 px a row.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 192) / 32));

            InitializeComponent();
        }
    }
}
