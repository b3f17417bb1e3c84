/*
 * Code-behind of one company's FSGS navigation tree: it builds its XAML content after handing the
 * view model to BaseView and answers IConnectionTree from the view model.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление узла дерева навигации ФСГС для одной компании.
    /// </summary>
    public partial class FsgsStandartTreeView : BaseView<IFsgsStandartTreeViewModel>, IConnectionTree
    {
        public FsgsStandartTreeView(IFsgsStandartTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read through to the view model on every access, so it follows whatever company the view
        /// model currently holds.
        /// </summary>
        public ICompany Company { get { return ViewModel.Company; } }

        public ModuleType Module { get { return ModuleType.Fsgs; } }
    }
}
