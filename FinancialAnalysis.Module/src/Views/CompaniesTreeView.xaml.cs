/*
 * Code-behind for the companies tree. It gives CompanyTree a single per-company connection
 * function from ITreeViewNodeService, then keeps the tree in step with the view model's Companies
 * collection. The constructor calls SetupTree before FillTree, so the connection function is
 * already set on CompanyTree before the first companies are added.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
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
            FillTree(viewModel);
        }

        /// <summary>
        /// The tree has no items source: it is refilled from the view model's companies whenever
        /// the list changes or is replaced (the view model swaps it on a reload).
        /// </summary>
        void FillTree(ICompaniesTreeViewModel viewModel)
        {
            var companies = viewModel.Companies;
            // Every change rebuilds the whole tree rather than applying just that change. The
            // sender and event args are ignored, which is why it can be called with null.
            NotifyCollectionChangedEventHandler refill = (s, e) =>
            {
                CompanyTree.Clear();
                foreach (var company in viewModel.Companies)
                    CompanyTree.AddCompany(company);
            };
            companies.CollectionChanged += refill;
            viewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName != "Companies")
                    return;
                // The old collection is unhooked first; otherwise its later changes would still
                // trigger refills after it has been replaced.
                companies.CollectionChanged -= refill;
                companies = viewModel.Companies;
                companies.CollectionChanged += refill;
                refill(companies, null);
            };
            refill(companies, null);
        }

        void SetupTree(ITreeViewNodeService treeConFactory)
        {
            // The single function maps a company to the IConnectionTree that the node service
            // returns for it.
            var anaCompany = new Func<ICompany, IConnectionTree>(company =>
            {
                return  treeConFactory.GetAnalTreeCompanyView(company);
            });
            CompanyTree.SetAddConnectionsFunctions(new List<Func<ICompany, IConnectionTree>> { anaCompany });
        }
    }
}
