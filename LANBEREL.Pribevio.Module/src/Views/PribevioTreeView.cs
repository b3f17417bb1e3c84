/*
 * Company tree node view for the fund module. Company comes from the view model, and Module is
 * always ModuleType.Pribevio.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Узел навигационного дерева ФСС для компании.
    /// </summary>
    public partial class PribevioTreeView : BaseView<IPribevioTreeViewModel>, IConnectionTree
    {
        public PribevioTreeView(IPribevioTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public ICompany Company { get { return ViewModel.Company; } }

        public ModuleType Module { get { return ModuleType.Pribevio; } }
    }
}
