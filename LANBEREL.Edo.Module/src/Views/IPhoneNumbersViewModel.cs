using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Интерфейс для адаптера телефона
    /// </summary>
    public interface IPhoneAdapter : IDataErrorInfo
    {
        #region Свойства
        /// <summary>
        /// Получает или задает телефонный номер
        /// </summary>
        [StringLengthNullableValidator(1, 30, Tag = "Телефон")]
        string PhoneNumber { get; set; }

        /// <summary>
        /// Получает или задает комментарий
        /// </summary>
        [StringLengthValidator(255)]
        string Comment { get; set; }

        /// <summary>
        /// Получает адаптируемый телефонный номер
        /// </summary>
        IPhoneNumberWithNote SourceItem { get; }

        /// <summary>
        /// Получает информацию об ошибках
        /// </summary>
        IViewModelErrorsInfo Errorinfo { get; }

        /// <summary>
        /// Валидирует адаптер
        /// </summary>
        /// <returns></returns>
        ValidationResults Validate();
        #endregion

        /// <summary>
        /// Генерация события изменения свойств.
        /// </summary>
        void RaiseChanges();
    }

    /// <summary>
    /// Интерфейс для вью-модели телефонов
    /// </summary>
    internal interface IPhoneNumbersViewModel : IWithCommandsViewModel, INotifyCanCloseChanged, IRegionMemberLifetime
    {
        /// <summary>
        /// Получает или задает телефонные номера для просмотра/редактирования
        /// </summary>
        ObservableCollection<IPhoneAdapter> Phones { get; set; }

        /// <summary>
        /// Конфигурирует ViewModel для просмотра/редактирования телефонных номеров
        /// </summary>
        /// <param name="phones">Первоначальные телефонные номера с комментарием</param>
        /// <param name="errorsInfo">Объект, содержащий информацию об ошибках</param>
        /// <param name="saveAction">действие, выполняющееся при нажатии на кнопку OK и закрытии окна. 
        /// На вход принимает отредактированное множество телефонных номеров.</param>
        void ConfigureViewModel(IEnumerable<IPhoneNumberWithNote> phones, IViewModelErrorsInfo errorsInfo, System.Action<IEnumerable<IPhoneNumberWithNote>> saveAction);
    }
}
