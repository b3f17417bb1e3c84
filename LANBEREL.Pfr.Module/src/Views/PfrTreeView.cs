/*
 * Navigation tree node for one company in the PFR module; as an IConnectionTree it reports the
 * view model's company and always the PFR module type.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Представление узла дерева навигации ПФР для одной компании.
    /// </summary>
    public partial class PfrTreeView : BaseView<IPfrTreeViewModel>, IConnectionTree
    {
        public PfrTreeView(IPfrTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read through on each call, so it follows the view model's current company.
        /// </summary>
        public ICompany Company { get { return ViewModel.Company; } }

        public ModuleType Module { get { return ModuleType.Pfr; } }
    }
}
