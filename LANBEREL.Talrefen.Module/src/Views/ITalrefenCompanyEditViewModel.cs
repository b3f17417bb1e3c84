namespace LANBEREL.Talrefen.Module.Views
{
    using System.ComponentModel;

    using Microsoft.Practices.Prism.Regions;

    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Must be resolvable from the company edit region after navigation, since the load handler
    /// calls Setup on it.
    /// </summary>
    internal interface ITalrefenCompanyEditViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IDataErrorInfo
    {
        /// <summary>
        /// Setup view model properties and commands for company settings modification
        /// </summary>
        /// <param name="parameters">Event <see cref="CompanyForEditLoadedEvent"/></param>
        void Setup(CompanyForEditLoadedEvent parameters);

        /// <summary>
        /// Gets a value indicating is connection need
        /// </summary>
        bool ConnectionIsNeeded { get; set; }

        /// <summary>
        /// Gets a value indicating is create mode
        /// </summary>
        bool IsCreateMode { get; }

        /// <summary>
        /// Gets dialog request for closing
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Gets an information dialog request
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Gets an error dialog request
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Distinguishes an organization from other company kinds.
        /// </summary>
        bool IsOrganization { get; }

        /// <summary>
        /// True when the settings are shown without editing.
        /// </summary>
        bool IsReadOnly { get; }
    }
}
