/*
 * One application mode name together with the view modes listed under it for attaching.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.Interface.Attachments.EnvironmentUtility;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public interface IAppModeAttachAbility
    {
        string AppMode { get; set; }

        IEnumerable<IAttachViewMode> ViewModes { get; }
    }
}
