/*
 * Pairs an application mode, taken from the AppMode attribute, with the view modes listed under it
 * as repeated ViewMode elements. The view modes are exposed through IAppModeAttachAbility as
 * IAttachViewMode items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Infrastructure.Interface.Attachments.EnvironmentUtility;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public class AppModeAttachAbility: IAppModeAttachAbility
    {
        [XmlAttribute("AppMode")]
        public String AppMode { get; set; }

        [XmlElement("ViewMode")]
        public List<ViewMode> ViewModes { get; set; }

        #region IAppModeAttachAbility Members

        IEnumerable<IAttachViewMode> IAppModeAttachAbility.ViewModes
        {
            get { return ViewModes.Cast<IAttachViewMode>(); }
        }

        #endregion
    }
}
