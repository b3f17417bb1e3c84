/*
 * Defines a Prism event whose payload carries a company, the chosen TreeNodes value and a path
 * string.
 */
using Microsoft.Practices.Prism.Events;
using FinancialAnalysis.Module.Enums;
using LANBEREL.Infrastructure.DAL.Entities;

namespace FinancialAnalysis.Module.Events
{
    class AnalisysNodeChanged : CompositePresentationEvent<AnalisysNodeChangedArg>
    {
    }

    class AnalisysNodeChangedArg
    {
        /// <summary>
        /// Values are stored as given, without null checks, and cannot change afterwards.
        /// </summary>
        public AnalisysNodeChangedArg(ICompany company, TreeNodes node, string path)
        {
            Company = company;
            SelectedNode = node;
            Path = path;
        }

        public ICompany Company { get; private set; }
        public TreeNodes SelectedNode { get; private set; }
        public string Path { get; private set; }
    }
}
