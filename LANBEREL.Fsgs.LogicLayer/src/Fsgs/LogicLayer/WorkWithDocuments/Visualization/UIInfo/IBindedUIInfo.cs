/*
 * Produces a WPF FrameworkElement from a source of type T and a report of type P under a view
 * mode, and takes further child elements through AddChildren.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders;
using LANBEREL.FormInfrastructure;
using System.Collections.Generic;
using System.Windows;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    public interface IBindedUIInfo<T, P>
    {
        FrameworkElement GetUI(T source, P report, ViewMode vm);
        void AddChildren(IEnumerable<FrameworkElement> children);
    }
}
