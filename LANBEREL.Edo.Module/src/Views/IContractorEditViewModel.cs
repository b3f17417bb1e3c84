/*
 * Defines the contractor card. It has editable organization fields, group choice plus a new group
 * name, and a list of subscribers fetched from the server with a selected one. Each nested editor
 * (phones, addresses, requisites, representatives, site, email, group, licenses, activities) has
 * its own dialog request. The caller supplies callbacks: SaveAction takes the edited party,
 * UpdateAbonentIdentifierActions takes a string, and CancelAction takes nothing. Validation
 * results come through IDataErrorInfo and ErrorsInfo.
 */
namespace LANBEREL.Edo.Module.Views
{
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.InfoServiceProxy.InfoService;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public interface IContractorEditViewModel : IDelayBusyViewModel, IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IDataErrorInfo
    {
        IEnumerable<IPhoneNumberWithNote> Phones { get; }
        IRequisites Requisites { get; }
        IEnumerable<IRepresentative> Representatives { get; }
        IContractingParty Contractor { get; set; }
        ObservableCollection<IContractorGroup> Groups { get; set; }
        IContractorGroup SelectedGroup { get; set; }
        string OrganizationName { get; set; }
        string InnVal { get; set; }
        string OgrnVal { get; set; }
        string KppVal { get; set; }
        /// <summary>
        /// Address, email and site are get-only here, unlike the editable name and code fields
        /// above.
        /// </summary>
        string JuridicalAddress { get; }
        string RealAddress { get; }
        string EmailAddress { get; }
        string Site { get; }
        bool IsJuridical { get; }
        bool IsViewMode { get; set; }
        string NewGroupName { get; set; }
        Action<IContractingParty> SaveAction { get; set; }
        Action<string> UpdateAbonentIdentifierActions { get; set; }
        Action CancelAction { get; set; }
        IViewModelErrorsInfo ErrorsInfo { get; set; }
        bool IsImporter { get; set; }
        bool IsProvider { get; set; }
        /// <summary>
        /// The server records and the chosen one use the info service's EdoAbonentInfo type, the
        /// same type the import activity maps from.
        /// </summary>
        IEnumerable<EdoAbonentInfo> ContractorsFromServer { get; set; }
        EdoAbonentInfo SelectedContractorFromServer { get; set; }
        string NewContractorCode { get; set; }
        string Operator { get; }
        string ErrorText { get; }

        void SetupObserver();

        CanCloseUserDialogRequestt PhonesDialogRequest { get; }
        CanCloseUserDialogRequestt EditAddressDialogRequest { get; }
        CanCloseUserDialogRequestt AddressesDialogRequest { get; }
        CanCloseUserDialogRequestt RequisitesDialogRequest { get; }
        CanCloseUserDialogRequestt RepresentativesDialogRequest { get; }
        /// <summary>
        /// ErrorDialog and InfoDialog are plain UserDialogRequest. The other dialog requests can
        /// report whether they may close.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
        CanCloseUserDialogRequestt SiteDialogRequest { get; }
        CanCloseUserDialogRequestt EmailDialogRequest { get; }
        CanCloseUserDialogRequestt GroupDialogRequest { get; }
        UserDialogRequest InfoDialog { get; }
        CanCloseUserDialogRequestt LicensesDialogRequest { get; }
        CanCloseUserDialogRequestt ActivitiesDialogRequest { get; }
    }
}
