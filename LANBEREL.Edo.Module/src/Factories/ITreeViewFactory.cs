/*
 * Builds the EDO navigation tree view for a given company.
 */
using LANBEREL.Edo.Module.Views;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Edo.Module.Factories
{
    public interface ITreeViewFactory
    {
        EdoTreeView Create(ICompany company);
    }
}
