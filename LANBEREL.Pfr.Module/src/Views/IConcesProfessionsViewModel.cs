/*
 * Contract of the concessional professions letter view model, whose validation attributes are read
 * when the view model validates itself.
 */
using System.ComponentModel;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Request letter about concessional professions: same fields and rules as
    /// IPensionAssignmenViewModel.
    /// </summary>
    public interface IConcesProfessionsViewModel : IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware, INotifyCanCloseChanged,
        IDataErrorInfo
    {
        string BodyText { get; set; }

        /// <summary>
        /// SNILS must be given and must pass SnilsValidator.
        /// </summary>
        [SnilsValidator(isRequired: true)]
        string Snils { get; set; }

        /// <summary>
        /// AreaCode must be non-null and exactly 7 characters long.
        /// </summary>
        [NotNullValidator]
        [StringLengthValidator(7, 7)]
        string AreaCode { get; set; }

        IViewModelErrorsInfo Errorinfo { get; }
    }
}
