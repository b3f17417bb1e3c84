using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class CompaniesTreeView : BaseView<ICompaniesTreeViewModel>
    {
        public CompaniesTreeView(ICompaniesTreeViewModel viewModel, ITreeViewNodeService treeConFactory)
          : base(viewModel)
        {
            InitializeComponent();
            SetupTree(treeConFactory);
        }

        /// <summary>
        /// Registers a single factory for the company tree. It builds each company's analysis node
        /// view through the service.
        /// </summary>
        void SetupTree(ITreeViewNodeService treeConFactory)
        {
            var anaCompany = new Func<ICompany, IConnectionTree>(company =>
            {
                return  treeConFactory.GetAnalTreeCompanyView(company);
            });
            CompanyTree.SetAddConnectionsFunctions(new List<Func<ICompany, IConnectionTree>> { anaCompany });
        }
    }
}
