using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Tax.Module.Views.Utility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    using LANBEREL.InfoServiceProxy.InfoService;
    using LANBEREL.Infrastructure.Interface.Services;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Описывает требования к модели просмотра представления изменения данных организации.
    /// </summary>
    public interface ITaxCompanyEditViewModel : IWithCommandsViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Loads the company data from the event that carries the company to edit. It must be
        /// called before the editing properties are read.
        /// </summary>
        void Setup(CompanyForEditLoadedEvent parameters);

        /// <summary>
        /// Возвращает или задает значение, указывающее, следует ли обновлять доверенность в маршрутах.
        /// </summary>
        bool ChangeProcurationAcordingRoute { get; set; }

        /// <summary>
        /// Returns or sets whether the representative's power of attorney is updated in the routes.
        /// It is the representative counterpart of ChangeProcurationAcordingRoute.
        /// </summary>
        bool ChangeProcurationRepresentativeAcordingRoute { get; set; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, следует ли использовать организационную доверенность для всех маршрутов.
        /// </summary>
        bool UseProcurationForAllRoutes { get; set; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, есть ли у организации доверенность в маршрутах.
        /// </summary>
        /// <remarks>Оставлена для обратной совместимости</remarks>
        bool IsProcurationInRoutes { get; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, является ли организация юридическим лицом.
        /// </summary>
        bool IsJuridical { get; }

        /// <summary>
        /// Возвращает коллекцию маршрутов организации.
        /// </summary>
        ObservableCollection<ITaxRouteAdapter> Routes { get; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, является ли нужным подключение к сети организации
        /// </summary>
        bool ConnectionIsNeeded { get; set; }

        /// <summary>
        /// Возвращает или задает значение, указывающее, разрешено ли редактировать сгенерированные данные.
        /// </summary>
        bool IsAllowEditGeneratedData { get; }

        /// <summary>
        /// Возвращает значение, указывающее, доступна отправка приглашения.
        /// </summary>
        /// <remarks>Приглашение можно отправить при попытке регистрации уже зарегистрированного редактируемого лица.
        /// </remarks>
        bool CanRegistrateOnServer { get; }

        /// <summary>
        /// Получить значение, указывающее, были ли изменения в данных
        /// </summary>
        bool IsModified { get; }

        /// <summary>
        /// Возвращает или задает значение, указывающее,
        /// то редактируемая сущность была создана в информационной системе и требует отправления приглашения 
        /// </summary>
        bool IsCreateMode { get; set; }

        /// <summary>
        /// Модель просмотра вызова окна для отображения данных сертификата
        /// </summary>
        ICertificateBoxViewModel AccountantCertificateBox { get; set; }

        /// <summary>
        /// Обе организации являются представителями
        /// </summary>
        bool IsRepresentative { get; }

        /// <summary>
        /// ДРНО
        /// </summary>
        string OneWindowTaxCode { get; set; }

        /// <summary>
        /// MessageId
        /// </summary>
        string Order693Guid { get; set; }

        /// <summary>
        /// Показывать ДРНО
        /// </summary>
        bool ShowOneWindowTaxCode { get; set; }

        /// <summary>
        /// Можно производить подписание у отправителя
        /// </summary>
        bool CanCustomSign { get; set; }

        /// <summary>
        /// Успешная регистрация
        /// </summary>
        bool IsSuccessRegistration { get; }

        /// <summary>
        /// Возвращает текст сообщения об ошибке при регистрации на сервере
        /// </summary>
        string StatusErrorText { get; }

        /// <summary>
        /// E-mail of the company being edited.
        /// </summary>
        string Email { get; set; }
        /// <summary>
        /// Dialog request shown while registration or saving runs.
        /// </summary>
        CanCloseUserDialogRequestt DialogRequest { get; }
        /// <summary>
        /// Request used to report errors to the user.
        /// </summary>
        UserDialogRequest ErrorDialog { get; }
        /// <summary>
        /// Request used to show information to the user.
        /// </summary>
        UserDialogRequest InfoDialog { get; }
        /// <summary>
        /// Request that confirms a change of company type before editing goes on.
        /// </summary>
        UserDialogRequest ConfirmChangeTypeDialog { get; }
        /// <summary>
        /// When true, fields cannot be edited.
        /// </summary>
        bool IsReadOnly { get; }
        /// <summary>
        /// Returns or sets whether the routes section is shown.
        /// </summary>
        bool IsShowRoutes { get; set; }
    }
}
