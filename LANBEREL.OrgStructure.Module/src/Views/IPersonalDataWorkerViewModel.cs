/*
 * Declares the bindable contract for a worker's personal data: name, identity numbers, phones,
 * gender, birth date, citizenship, identity document, two addresses and status. Lists such as
 * Genders, Citizenships, IdentityDocuments and Statuses have no setter, and each has a settable
 * property beside it that holds the chosen item. Through IDataErrorInfo the view asks for an error
 * string by property name, and through IRegionMemberLifetime, INavigationAware and
 * IConfirmNavigationRequest the implementing class takes part in Prism region navigation. The two
 * dialog request properties let the view model ask the view to open a birthplace dialog and an
 * address dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.OrgStructure.Module.Views;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Repository.Enums;
using LANBEREL.OrgStructure.Module.Events;
using LANBEREL.OrgStructure.Module.Constants;
using LANBEREL.Utility.Interactions;
using System.Windows.Controls;
using System.Windows;
using LANBEREL.Utility;
using LANBEREL.GetInnServiceProxy.Utils;

namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// The personal-data tab: IConfirmNavigationRequest lets it approve or refuse navigating away,
    /// for example to the staff tab.
    /// </summary>
    internal interface IPersonalDataWorkerViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IDataErrorInfo, IConfirmNavigationRequest, INavigationAware
    {
        string LastName { get; set; }
        string FirstName { get; set; }
        string Patronymic { get; set; }
        string Snils { get; set; }
        string Inn { get; set; }
        string PhoneWork { get; set; }
        string PhoneHome { get; set; }
        IEnumerable<Gender> Genders { get; }
        Gender SelectedGender { get; set; }
        /// <summary>
        /// Nullable, so a birth date that has not been entered is null rather than a default date.
        /// </summary>
        DateTime? DateBirth { get; set; }
        /// <summary>
        /// These values are read-only and come from DateBirth.
        /// </summary>
        string ZodiacName { get; }
        string ZodiacDescription { get; }
        string ZodiacPeriod { get; }
        
        IEnumerable<DictionaryAdapter> Citizenships { get; }
        DictionaryAdapter SelectedCitizenship { get; set; }
        
        /// <summary>
        /// Foreign citizenship draws on its own list, CitizenshipsForForeign, and its choice is
        /// held in ForeignCountry rather than in SelectedCitizenship.
        /// </summary>
        IEnumerable<DictionaryAdapter> CitizenshipsForForeign { get; }
        DictionaryAdapter ForeignCountry { get; set; }
        string RegNumberForForeignPerson { get; set; }

        /// <summary>
        /// Birthplace has no setter, so a binding can only read it; BirthPlaceDialog below is the
        /// request the view model uses for that dialog.
        /// </summary>
        string Birthplace { get; }
        IEnumerable<DictionaryAdapter> IdentityDocuments { get; }
        DictionaryAdapter SelectedIdentityDocumentType { get; set; }
        /// <summary>
        /// The series is entered in two parts and stored apart from the number.
        /// </summary>
        string IdentityDocumentSeriesPart1 { get; set; }
        string IdentityDocumentSeriesPart2 { get; set; }
        string IdentityDocumentSerialNumber { get; set; }
        DateTime? IdentityDocumentDate { get; set; }
        string IdentityDocumentDepartmentCode { get; set; }
        string IdentityDocumentDepartmentName { get; set; }

        Boolean IsAddressesEqual { get; set; }
        /// <summary>
        /// Both addresses are nested address-box view models with no setter, so the view binds into
        /// their fields instead of replacing them, and the address codes beside them are read-only
        /// strings.
        /// </summary>
        IAddressBoxViewModel RegistarationAddress { get; }
        String RegistarationAddressCode { get; }
        IAddressBoxViewModel ActualAddress { get; }
        String RealAddressCode { get; }

        IEnumerable<Status> Statuses { get; }
        Status Status { get; set; }
        string StatusConfirmDocument { get; set; }
        string ForeignAddress { get; set; }
        UserDialogRequest BirthPlaceDialog { get; }
        CanCloseUserDialogRequestt AddressDialogRequest { get; }
    }
}
