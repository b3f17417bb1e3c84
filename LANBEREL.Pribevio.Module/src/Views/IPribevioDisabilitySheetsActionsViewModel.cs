/*
 * Contract for the sick-leave sheets actions model: commands, confirmable navigation and region
 * lifetime, plus a dialog request and a nullable IsEln flag.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель действий раздела листков нетрудоспособности.
    /// </summary>
    public interface IPribevioDisabilitySheetsActionsViewModel : IWithCommandsViewModel, IConfirmNavigationRequest, IRegionMemberLifetime
    {
        CanCloseUserDialogRequestt DialogRequest { get; }

        bool? IsEln { get; }
    }
}
