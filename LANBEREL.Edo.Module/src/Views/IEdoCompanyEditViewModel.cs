using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Contract for the screen that creates or edits a subscriber company. Setup must be called
    /// with the loaded-company event before the view is used. IsCreateMode separates registering a
    /// new company from editing an existing one. IsReadOnly and IsAllowEditGeneratedData limit
    /// which fields the user may change.
    /// </summary>
    public interface IEdoCompanyEditViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IDataErrorInfo
    {
        /// <summary>
        /// Получает или задает уникального идентификатора абонента
        /// </summary>
        string AbonentIdentifire { get; set; }
        /// <summary>
        /// Получает или задает адрес электронной почты
        /// </summary>
        string AbonentEmail { get; set; }
        /// <summary>
        /// Получает или задает ИНН абонента
        /// </summary>
        string MainTaxCode { get; set; }
        /// <summary>
        /// Получает или задает признак создания компании
        /// </summary>
        bool IsCreateMode { get; set; }
        /// <summary>
        /// Получает или задает необходимость проверки наличия открытого канала с ФНС (ZENDATRA connection).
        /// </summary>
        bool ConnectionIsNeeded { get; set; }
        /// <summary>
        /// Получает признак соглашения с регламентом обмена электронными документами
        /// </summary>
        bool IsJoinToReglament { get; set; }
        /// <summary>
        /// Read-only flag telling the view whether the user may change IsJoinToReglament.
        /// </summary>
        bool AllowJoinToReglament { get; }

        /// <summary>
        /// Получает или задает признак разрешения обменом документами с юр.лицом.
        /// </summary>
        bool AllowShare { get; set; }

        /// <summary>
        /// Получает признак, указывающий, занят ли текущий ViewModel
        /// </summary>
        bool IsBusy { get; }
        /// <summary>
        /// Полуаает состояние загрузки
        /// </summary>
        string LoadingStatus { get; }

        /// <summary>
        /// Получает признак разрешения изменять основные (не введенные пользователем) параметры компании.
        /// </summary>
        bool IsAllowEditGeneratedData { get; }

        /// <summary>
        /// Получает признак возможности регистрации на сервере
        /// </summary>
        bool CanRegistrateOnServer { get; }

        /// <summary>
        /// Получает признак успешной регистрации
        /// </summary>
        bool IsSuccessRegistration { get; }

        /// <summary>
        /// Получает текст ошибки состояния
        /// </summary>
        string StatusErrorText { get; }

        /// <summary>
        /// Получает оставшееся количество пакетов
        /// </summary>
        int RemainingPackagesCount { get; }

        /// <summary>
        /// Запрос диалогового окна
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Dialog request used during subscriber registration on the server.
        /// </summary>
        CanCloseUserDialogRequestt AbonentRegistrationDialogRequest { get; }

        /// <summary>
        /// Получает сообщение об ошибке для вывода в диалоговое окно, предупреждени
        /// </summary>
        UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Dialog request for informational messages.
        /// </summary>
        UserDialogRequest InfoDialog { get; }

        /// <summary>
        /// Получает режим работы с данными: только чтение или редактирование
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Получает значения для отображения страницы провайдера для подключения в стандартном режиме
        /// </summary>
        bool IsUL { get; }
        /// <summary>
        /// Свойство Имя ответственного лица фирмы
        /// </summary>
        string ResponsibleFirstName
        {
            // Name of the responsible person, split into first, last and patronymic parts.
            get; set;
        }
         /// <summary>
        /// Свойство Фамилия ответственного лица фирмы
        /// </summary>
        string ResponsibleLastName
        {
            get; set;
        }
        /// <summary>
        /// Свойство Отчество ответственного лица фирмы
        /// </summary>
        string ResponsiblePatronymic
        {
            get; set;
        }

        /// <summary>
        /// вызывает метод настройки View Model
        /// </summary>
        /// <param name="parameters"></param>
        void Setup(CompanyForEditLoadedEvent parameters);
    }
}
