/*
 * Code-behind for one company's navigation tree node; it loads its markup and, as an
 * IConnectionTree, reports the view model's company and the Fsrar module type.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление узла дерева навигации ФСРАР для одной компании.
    /// </summary>
    internal partial class FsrarTreeView : BaseView<IFsrarTreeViewModel>, IConnectionTree
    {
        public FsrarTreeView(IFsrarTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read from the view model on each access.
        /// </summary>
        public ICompany Company { get { return ViewModel.Company; } }

        public ModuleType Module { get { return ModuleType.Fsrar; } }
    }
}
