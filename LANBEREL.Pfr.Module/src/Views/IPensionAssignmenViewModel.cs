/*
 * Has the same shape as ILayotEDVViewModel but without the date. It is a region view model with
 * body text, a required SNILS and an area code, checked by validation attributes.
 */
using System.ComponentModel;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPensionAssignmenViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged,
        IDataErrorInfo
    {
        string BodyText { get; set; }

        [SnilsValidator(isRequired: true)]
        string Snils { get; set; }

        /// <summary>
        /// StringLengthValidator(7, 7) allows exactly seven characters, no more and no fewer.
        /// </summary>
        [NotNullValidator]
        [StringLengthValidator(7, 7)]
        string AreaCode { get; set; }

        IViewModelErrorsInfo Errorinfo { get; }
    }
}
