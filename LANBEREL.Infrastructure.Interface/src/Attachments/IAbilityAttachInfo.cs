/*
 * Read-only view of the application modes listed for attaching, each with its view modes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.Infrastructure.Interface.Attachments.EnvironmentUtility;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IAbilityAttachInfo
    {
        IEnumerable<IAppModeAttachAbility> AppModesAttachAbility { get; }
    }
}
