/*
 * Code-behind for a view that passes its view model to the base view and, as an IConnectionTree,
 * exposes the view model's company and the fixed Analisys module type.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace FinancialAnalysis.Module.Views
{
    public partial class AnalisysNodesView : BaseView<IAnalisysNodesViewModel>, IConnectionTree
    {
        public AnalisysNodesView(IAnalisysNodesViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public ICompany Company { get { return ViewModel.Company; } }
        public ModuleType Module { get { return ModuleType.Analisys; } }
    }
}
