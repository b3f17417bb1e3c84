using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Узел навигационного дерева ФСС для компании.
    /// </summary>
    public class PribevioTreeView : BaseView<IPribevioTreeViewModel>, IConnectionTree
    {
        public PribevioTreeView(IPribevioTreeViewModel viewModel)
            : base(viewModel)
        {
        }

        public ICompany Company { get { return ViewModel.Company; } }

        public ModuleType Module { get { return ModuleType.Pribevio; } }
    }
}
