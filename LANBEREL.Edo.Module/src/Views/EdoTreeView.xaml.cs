/*
 * Navigation tree view that also serves as a connection tree: Company comes from the view model's
 * current connection, and Module is always the Edo module type.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Дерево навигации ЭДО организации
    /// </summary>
    public partial class EdoTreeView : BaseView<IEdoTreeViewModel>, LANBEREL.Infrastructure.Interface.Controls.IConnectionTree
    {
        public EdoTreeView(IEdoTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public LANBEREL.Infrastructure.DAL.Entities.ICompany Company
        {
            // Null when the view model has no connection.
            get { return ViewModel.Connection?.Company; }
        }

        public LANBEREL.Repository.Enums.ModuleType Module
        {
            get { return LANBEREL.Repository.Enums.ModuleType.Edo; }
        }
    }
}
