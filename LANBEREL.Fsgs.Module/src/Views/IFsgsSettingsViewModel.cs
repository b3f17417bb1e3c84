/*
 * Contract for the module settings page: signing and connection-check switches, the templates
 * path, main and alternative server endpoints with an e-mail and certificate box, and period and
 * tree grouping modes.
 */
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsSettingsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        bool AskConfirmationOnSigning { get; set; }
        bool CheckConnectionOnCreateOrSendPackage { get; set; }
        string MetaFormTemplatesPath { get; set; }
        /// <summary>
        /// Host and port are separate values, and the alternative pair mirrors the main pair.
        /// </summary>
        string FsgsServerHost { get; set; }
        int FsgsServerPort { get; set; }
        string FsgsServerAlternativeHost { get; set; }
        int FsgsServerAlternativePort { get; set; }
        string FsgsServerEMail { get; set; }
        ICertificateBoxViewModel FsgsServerCertificateBox { get; }
        ReportingPeriodMode PeriodMode { get; set; }
        TreeGroupMode TreeGroupMode { get; set; }

        /// <summary>
        /// Unlike the other dialog requests in these contracts, this one also has a setter.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; set; }
        UserDialogRequest InfoDialog { get; }
    }
}
