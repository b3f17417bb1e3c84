/*
 * Creates a connection tree control for a given company.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;

namespace LANBEREL.Fsgs.Module.Factories
{
    public interface IFsgsTreeViewFactory
    {
        IConnectionTree Create(ICompany company);
    }
}
