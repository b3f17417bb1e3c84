using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoDirtyDocumentsView : BaseView<IEdoDirtyDocumentsViewModel>
    {
        public EdoDirtyDocumentsView(IEdoDirtyDocumentsViewModel viewModel, IApplicationState appState)
            : base(viewModel)
        {
            // Rows per page come from the starting window height: 226 units for fixed chrome, then
            // 70 per row, as the other drafts lists set it.
            viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 226) / 70));
            InitializeComponent();
        }
    }
}
