/*
 * Declares an internal factory that builds a PfrTreeView for a given company.
 */
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Pfr.Module.Views
{
    internal interface ITreeFactory
    {
        PfrTreeView Create(ICompany company);
    }
}
