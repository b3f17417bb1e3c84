/*
 * Pairs a company with a TreeNodes value. Both are set once by the constructor and are read-only
 * from outside.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.Module.Enums;

namespace FinancialAnalysis.Module.Views
{
    public class CompanyTreeViewContext
    {
        /// <summary>
        /// No argument is checked, so a null company is stored as given.
        /// </summary>
        public CompanyTreeViewContext(ICompany company, TreeNodes node)
        {
            Company = company;
            Node = node;
        }

        public ICompany Company
        {
            get; private set;
        }

        public TreeNodes Node 
        {
            get; private set;
        }
    }
}
