/*
 * Code-behind of the connection tree view; it passes its CommonTreeViewModel to BaseView and
 * exposes that model's company and a fixed module type through IConnectionTree.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class CommonTreeView : BaseView<CommonTreeViewModel>, IConnectionTree
    {
        public CommonTreeView(CommonTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public ICompany Company => ViewModel.Company;

        /// <summary>
        /// Always Tax, whatever connection the view shows.
        /// </summary>
        public ModuleType Module => ModuleType.Tax;
    }
}
