/*
 * Contract for the update center updates view model: program name and version, busy and
 * interruption flags, a list of protocol status messages, and update groups keyed by
 * UpdateActivityGroupName. It also confirms navigation through Prism's IConfirmNavigationRequest.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    public interface IUpdateCenterUpdatesViewModel : IWithCommandsViewModel, IConfirmNavigationRequest
    {
        string ProgrammName { get; }
        string ProgrammVersion { get; }
        bool IsBusy { get; }
        bool HasAppUpdate { get; }
        bool IsInterupted { get; }
        IEnumerable<IStatusMessage<ProtocolMessageStatus>> ProtocolMessages { get; }
        IDictionary<UpdateActivityGroupName, IUpdateActivityGroupViewModel> UpdateGroups { get; }
        /// <summary>
        /// Dialog request about application update changes.
        /// </summary>
        CanCloseUserDialogRequestt AppUpdateChangesDialog { get; }
        bool HasUpdates { get; }
    }
}
