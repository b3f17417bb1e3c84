using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    ///     Provides interaction with settings view
    /// </summary>
    public interface IPribevioSettingsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        ///     Gets or sets a value indicating whether granting on signing document by user
        /// </summary>
        bool AskConfirmationOnSigning { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether check PRIBEVIO cert in statement during signing
        /// </summary>
        bool CheckPribevioDepartmentCertOnSigning { get; set; }

        /// <summary>
        ///     Gets box for getting certificate of employer
        /// </summary>
        ICertificateBoxViewModel PribevioDepartamentCertificateBox { get; }

        /// <summary>
        ///     Gets or sets pribeVio host
        /// </summary>
        string PribevioServerHost { get; set; }

        /// <summary>
        ///     Gets or sets pribeVio port
        /// </summary>
        int PribevioServerPort { get; set; }

        /// <summary>
        ///     Gets or sets pribeVio alternative host
        /// </summary>
        string PribevioServerAlternativeHost { get; set; }

        /// <summary>
        ///     Gets or sets pribeVio alternative port
        /// </summary>
        int PribevioServerAlternativePort { get; set; }

        /// <summary>
        ///     Gets or sets pribeVio server E Mail
        /// </summary>
        string PribevioServerEMail { get; set; }

        /// <summary>
        ///     Gets box for getting certificate of pribevio server
        /// </summary>
        ICertificateBoxViewModel PribevioServerCertificateBox { get; }

        /// <summary>
        ///     Gets box for getting certificate of CPP
        /// </summary>
        ICertificateBoxViewModel PribevioElnCertificateBox { get; }
    }
}
