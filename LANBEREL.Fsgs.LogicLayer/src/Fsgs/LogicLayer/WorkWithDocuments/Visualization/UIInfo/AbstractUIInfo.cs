/*
 * Base for builders that turn a source object and a report object into a WPF element. Callers pass
 * a ViewMode to GetUI, which maps it to a BindingMode and hands it to the subclass's GetUIInner.
 * Subclasses also decide whether they accept child elements through AddChildren.
 */
using System.Collections.Generic;
using System.Windows.Data;
using LANBEREL.FormInfrastructure;
using Statistical = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.IStatisticalReport;
using MetaForm = LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm.IMetaFormSection;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo;
using System.Windows;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UIInfo
{
    public abstract class AbstractUIInfo<T, P> : IBindedUIInfo<T, P>
    {
        #region IBindedUIInfo<MetaForm, Statistical> Members

        public abstract void AddChildren(IEnumerable<FrameworkElement> children);

        /// <summary>
        /// Subclasses build the element here and receive the binding mode already resolved, not the
        /// ViewMode.
        /// </summary>
        protected abstract FrameworkElement GetUIInner(
            T source,
            P report,
            BindingMode mode);

        public FrameworkElement GetUI(
            T source,
            P report,
            ViewMode vm)
        {
            // The ViewMode never reaches the subclass. Only the BindingMode chosen by
            // ViewModeToBindMode is passed on.
            return GetUIInner(source, report, ViewModeToBindMode(vm));
        }

        #endregion

        /// <summary>
        /// Open and EditNew give editable two-way bindings. Annulment and every other mode are
        /// read-only one-way.
        /// </summary>
        protected virtual BindingMode ViewModeToBindMode(ViewMode vm)
        {
            switch (vm)
            {
                case ViewMode.Edit: return BindingMode.TwoWay;
                case ViewMode.CreateNew: return BindingMode.TwoWay;
                case ViewMode.View: return BindingMode.OneWay;
                // Any ViewMode value not listed above falls here and gets a one-way binding.
                default: return BindingMode.OneWay;
            }
        }
    }
}
