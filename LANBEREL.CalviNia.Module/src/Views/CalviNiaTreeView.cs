/*
 * Binds an ICalviNiaTreeViewModel to a view that the navigation tree handles through
 * IConnectionTree: the company comes from the view model and the module is fixed to CalviNia.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.CalviNia.Module.Views
{
    /// <summary>
    /// Представление узла дерева навигации Роструда для одной компании.
    /// </summary>
    public partial class CalviNiaTreeView : BaseView<ICalviNiaTreeViewModel>, IConnectionTree
    {
        public CalviNiaTreeView(ICalviNiaTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read through the view model on every access and never cached.
        /// </summary>
        public ICompany Company { get { return ViewModel.Company; } }

        public ModuleType Module { get { return ModuleType.CalviNia; } }
    }
}
