/*
 * Declares the contract for an address entry form: a country picked from a list of dictionary
 * adapters, plus free-text fields for the rest of the address. It also carries commands, close
 * notification, region lifetime and per-field error reporting through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.OrgStructure.Module.Views;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.OrgStructure.Module.Constants;
using LANBEREL.Utility;
using LANBEREL.GetInnServiceProxy.Utils;

namespace LANBEREL.OrgStructure.Module.Views
{
    internal interface IAddressChooseViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime, IDataErrorInfo
    {
        /// <summary>
        /// Countries is read-only. The selected country is exchanged as a DictionaryAdapter, while
        /// every other part of the address is a plain string.
        /// </summary>
        IEnumerable<DictionaryAdapter> Countries { get; }
        DictionaryAdapter SelectedCountry { get; set; }
  
        string Region { get; set; }
        string District { get; set; }
        string City { get; set; }
        string Locality { get; set; }
        string Street { get; set; }
        string Index { get; set; }
        string House { get; set; }
        string Housing { get; set; }
        string Flat { get; set; }
    }

}
