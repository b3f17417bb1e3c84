/*
 * Region view model contract for a form with body text, a SNILS value, an area code and a date.
 * The fields are checked by validation attributes, and errors are reported through IDataErrorInfo
 * and Errorinfo.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;
using System.ComponentModel;

namespace LANBEREL.Pfr.Module.Views
{
    public interface ILayotEDVViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged, IDataErrorInfo
    {
        string BodyText { get; set; }
        
        [SnilsValidator(isRequired: true)]
        string Snils { get; set; }

        /// <summary>
        /// Both length bounds are 7, so the area code must be exactly seven characters. "123456"
        /// fails, and "1234567" passes.
        /// </summary>
        [NotNullValidator]
        [StringLengthValidator(7, 7)]
        string AreaCode { get; set; }

        /// <summary>
        /// SelectedDate is nullable and carries no validation attribute.
        /// </summary>
        DateTime? SelectedDate { get; set; }

        IViewModelErrorsInfo Errorinfo { get; }
    }
}
