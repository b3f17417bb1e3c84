/*
 * Contract for a settings view model: boolean switches and file paths for the XML and Popd checks,
 * the server host, port, e-mail and certificate. It also exposes dialog requests for confirmations
 * and errors. Prism asks it to confirm before navigating away.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrSettingsViewModel : IWithCommandsViewModel,
                                             IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        #region Options

        bool DisplayLocalTimePfrMessages { get; set; }

        bool CheckPfrDepartmentCertOnSigning { get; set; }

        bool CheckXmlPfr { get; set; }

        string CheckXmlPfrPath { get; set; }

        /// <summary>
        /// Each check flag pairs with a path property such as CheckXmlPath, so the view can bind
        /// both.
        /// </summary>
        bool CheckXml { get; set; }

        bool CheckUpDateXml { get; set; }

        string CheckXmlPath { get; set; }

        bool CheckPopd { get; set; }

        bool CheckPopdOnline { get; set; }

        string CheckPopdPath { get; set; }

        #endregion

        #region PfrServerSettings

        string PfrServerHost { get; set; }

        /// <summary>
        /// A plain int, so range checking is left to the implementation.
        /// </summary>
        int PfrServerPort { get; set; }

        string PfrServerEMail { get; set; }

        /// <summary>
        /// Get-only: the certificate box is a child view model that the view binds to directly.
        /// </summary>
        ICertificateBoxViewModel PfrCertificateBox { get; }

        #endregion

        #region InteractionRequests

        /// <summary>
        /// Unlike ErrorDialog, this request has a setter.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; set; }

        UserDialogRequest ErrorDialog { get; }

        #endregion 
    }
}
