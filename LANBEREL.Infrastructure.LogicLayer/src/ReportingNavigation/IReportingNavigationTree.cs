/*
 * A node of the reporting navigation tree that also enumerates its own subtrees. It carries a
 * description, a settable parent, a selection flag and a reporting filter, and Add and Remove
 * change its children.
 */
namespace LANBEREL.Infrastructure.LogicLayer.ReportingNavigation
{
    using System.Collections.Generic;

    using LANBEREL.Infrastructure.Interface.Entities.ReportingNavigation;

    public interface IReportingNavigationTree : IEnumerable<IReportingNavigationTree>
    {
        string Description { get; }

        IReportingNavigationTree Parent { get; set; }

        bool IsSelected { get; set; }

        IReportingFilter ReportingFilter { get; }

        void Add(IReportingNavigationTree subtree);

        void Remove(IReportingNavigationTree subtree);
    }
}
