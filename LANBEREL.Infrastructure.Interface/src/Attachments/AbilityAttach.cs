/*
 * Holds the attach abilities for each application mode read from XML, one list entry per repeated
 * AppModeAttachAbility element, and exposes them through IAbilityAttachInfo.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Infrastructure.Interface.Attachments.EnvironmentUtility;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public class AbilityAttach: IAbilityAttachInfo
    {
        [XmlElement("AppModeAttachAbility")]
        public List<AppModeAttachAbility> AppModesAttachAbility { get; set; }

        #region IAbilityAttachInfo Members

        IEnumerable<IAppModeAttachAbility> IAbilityAttachInfo.AppModesAttachAbility
        {
            // Cast returns the list itself here, because a List of AppModeAttachAbility already is
            // a sequence of the interface.
            get { return AppModesAttachAbility.Cast<IAppModeAttachAbility>(); }
        }

        #endregion
    }
}
