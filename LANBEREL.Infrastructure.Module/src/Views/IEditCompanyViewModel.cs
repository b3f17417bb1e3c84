using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.UI;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel формы редактирования предприятия
  /// </summary>
	internal interface IEditCompanyViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware,IDelayBusyViewModel
  {
    /// <summary>
    /// Заголовок формы
    /// </summary>
	string Caption { get; }
    /// <summary>
    /// Название действия сохраниения
    /// </summary>
	string SaveActionName { get; }
    /// <summary>
    /// Режим
    /// </summary>
	WorkMode Mode { get; set; }
    /// <summary>
    /// Юр предприятие
    /// </summary>
	bool IsJuridical { get; }
    /// <summary>
    /// Полное наименование
    /// </summary>
	string CompanyFullName { get; set; }
    /// <summary>
    /// Имя
    /// </summary>
	string FirstName { get; set; }
    /// <summary>
    /// Отчество
    /// </summary>
	string MiddleName { get; set; }
    /// <summary>
    /// Фамилия
    /// </summary>
	string LastName { get; set; }
    /// <summary>
    /// Краткое наименование
    /// </summary>
	string CompanyShortName { get; set; }
    /// <summary>
    /// ИНН
    /// </summary>
	string InnString { get; set; }
    /// <summary>
    /// ОГРН
    /// </summary>
	string OgrnString { get; set; }
    /// <summary>
    /// Свидетельство ФЛ
    /// </summary>
	string Snils { get; set; }
    /// <summary>
    /// View для работы с сертификатом СИО
    /// </summary>
    ICertificateBoxViewModel CeoCertificateBox { get; }
    /// <summary>
    /// View для работы со справочником ОКТМО
    /// </summary>
	IDictionaryViewModel DictionaryOKTMOViewModel { get; set; }
    /// <summary>
    /// View для работы со справочником ОКВЭД
    /// </summary>
	IDictionaryViewModel DictionaryOKVEDViewModel { get; set; }
    /// <summary>
    /// View для работы со справочником ОКАТО
    /// </summary>
	IDictionaryViewModel DictionaryOKATOViewModel { get; set; }
    /// <summary>
    /// Юридический адрес
    /// </summary>
	 IAddressBoxViewModel JuridicalAddress { get; }
    /// <summary>
    /// Фактический адрес
    /// </summary>
	IAddressBoxViewModel RealAddress { get; }
    /// <summary>
    /// ОКОФП2
    /// </summary>
    string OKOPF2 { get; set; }
    /// <summary>
    /// ОКОПФ5
    /// </summary>
    string OKOPF5 { get; set; }
    /// <summary>
    /// ОКФС
    /// </summary>
    string OKFS { get; set; }
    /// <summary>
    /// СОКГУ
    /// </summary>
    string OKOGU { get; set; }
    /// <summary>
    /// ОКДП
    /// </summary>
    string OKDP { get; set; }
    /// <summary>
    /// Код по подчиненности
    /// </summary>
    string SubordinationCode { get; set; }
    /// <summary>
    /// рег номер головного пенсионного
    /// </summary>
    string HeadOrgRegNumber { get; set; }
    /// <summary>
    /// рег номер пенсионного
    /// </summary>
    string PfrRegNumber { get; set; }
    /// <summary>
    /// КПП
    /// </summary>
    string MainKpp { get; set; }
    /// <summary>
    /// Признак возможности автоматического получения почты
    /// </summary>
    bool CanAutoExchangeMail { get; set; }
    /// <summary>
    /// Можно ли заполнить счетчики представителя
    /// </summary>
    bool CanFillRepresentativeCounters { get; }
    /// <summary>
    /// Состояние синхронизации
    /// </summary>
    SyncStates SyncState { get; }
    /// <summary>
    /// Идентификатор синхронизации
    /// </summary>
	string SyncIdentifier { get; set; }
    /// <summary>
    /// Дата последней синхронизации
    /// </summary>

    DateTime? LastDateSync { get; }
    /// <summary>
    /// Разрешить синхронизацию
    /// </summary>
    bool IsAllowSync { get; set; }

    /// <summary>
    /// Действие для установки в представлении состояния "Разрешить синхронизацию"
    /// </summary>
    Action<bool> SetAllowSyncInViewTo { get; set; }
    /// <summary>
    /// Данные по налогам
    /// </summary>
    CompanyPart TaxitionParamsPart { get; }
    /// <summary>
    /// Данные по почте
    /// </summary>
    CompanyPart MailParamsPart { get; }
    /// <summary>
    /// Данные синхронизации
    /// </summary>
    ValidatedCompanyPart SyncParamsPart { get; }
    /// <summary>
    /// Данные по сотрудникам
    /// </summary>
	CompanyPart WorkersParamsPart { get; }
    /// <summary>
    /// Данные подразделениям
    /// </summary>
    CompanyPart DivisionsParamsPart { get; }
    /// <summary>
    /// Данные по документам
    /// </summary>
    CompanyPart DocumentsPart { get; } 
    /// <summary>
    /// Данные карточки
    /// </summary>
    ValidatedCompanyPart MainRequisitesPart { get; } 
    /// <summary>
    /// Данные справочников
    /// </summary>
    ValidatedCompanyPart AdditionalRequisitesPart { get; }

    /// <summary>
    /// Данные внешней миграции
    /// </summary>
    CompanyPart ExternalMigrationPart { get; }

    /// <summary>
    /// Данные ФНС
    /// </summary>
    ModuleCompanyPart ZendatraPart { get; }
    /// <summary>
    /// Данные ПФР
    /// </summary>
	ModuleCompanyPart PfrPart { get; }
    /// <summary>
    /// Данные ФСС
    /// </summary>
	ModuleCompanyPart PribevioPart { get;  }
    /// <summary>
    /// Данные ФСГС
    /// </summary>
	ModuleCompanyPart FsgsPart { get; }
    /// <summary>
    /// Данные ЭДО
    /// </summary>
	ModuleCompanyPart EdoPart { get; }
    /// <summary>
    /// Данные по учету поступления и расхода алкогольной продукции
    /// </summary>
    ModuleCompanyPart FsrarPart { get;  }
    /// <summary>
    /// Данные модуля РПН
    /// </summary>
    ModuleCompanyPart TalrefenPart { get; }
    /// <summary>
    /// Данные модуля РосТруд
    /// </summary>
    ModuleCompanyPart CalviNiaPart { get; }
    /// <summary>
    /// СКПЭП видимость
    /// </summary>
	bool IsCKPEPVisibility { get; }
    /// <summary>
    /// Видимость раздела с сертификатом СИО
    /// </summary>
    bool CeoCertificateVisibility { get; }
    /// <summary>
    /// Режим самостоятельной регистрации
    /// </summary>
    bool IsSelfRegistrationMode { get; }
    /// <summary>
    /// Может ли пользователь менять связки при регистрации
    /// </summary>
    bool CanUserRegistrateConnections { get; set; }
    /// <summary>
    /// Разрешить редактировать сгенерированные данные
    /// </summary>
    bool IsAllowEditGeneratedData { get; set; }
    /// <summary>
    /// Запрос диалога подтверждения закрытия
    /// </summary>
    UserDialogRequest ConfirmCloseDialog { get; }
    /// <summary>
    /// Запрос диалога подтверждения сохранения
    /// </summary>
    UserDialogRequest ConfirmContinueSaveDialog { get; }
    /// <summary>
    /// Запрос диалога закрыти
    /// </summary>
    CanCloseUserDialogRequestt DialogRequest { get; }
    /// <summary>
    /// Запрос диалога выбоа профилей синхронизацій
    /// </summary>
	CanCloseUserDialogRequestt SelectSyncProfileDialogRequest { get; }
    /// <summary>
    /// Запрос диалога выбора синхронизации
    /// </summary>
    CanCloseUserDialogRequestt ChooseSyncDialogRequest { get; }
    /// <summary>
    /// Запрос диалога подтверждения переопределения синхронизации
    /// </summary>
    UserDialogRequest ConfirmSyncOverrideDialog { get; }
    /// <summary>
    /// Представители
    /// </summary>
    IEnumerable<ICompany> Representatives { get; set; }
    /// <summary>
    /// Фирма-ем, которой пользователь представляет текущую
    /// </summary>
    ICompany RepresentedBy { get; set; }
    /// <summary>
    /// Является ли представителем другой компании
    /// </summary>
    bool IsRepresentative { get; }

    /// <summary>
    /// Всего оплчано пакетов св де
    /// </summary>
    int CountPaidPackages { get; }
    /// <summary>
    /// Осталось списать пакетов свед
    /// </summary>
    int CountRemainingPackages { get; }
    /// <summary>
    /// История использования сертификатов
    /// </summary>
    IEnumerable<ICompanyCertificatesHistoryRecord> CertificatesHistory { get; }
    /// <summary>
    /// Идет создание предприятия ЦА ЭП 
    /// </summary>
    bool IsCERepMode { get; }
    /// <summary>
    /// Использовать сертификат для ЕГРЮЛ
    /// </summary>
    bool UseCertForEgrul { get; set; }
    /// <summary>
    /// Электронная почта
    /// </summary>
    string Email { get; set; }
    /// <summary>
    /// Наименование фонда социального страхования
    /// </summary>
    string PribevioRegionName { get; set; }
    /// <summary>
    /// Имя СИО
    /// </summary>
    string CeoName { get; set; }
    /// <summary>
    /// Имя ГБ
    /// </summary>
    string HeadAccountantName { get; set; }
    /// <summary>
    /// Должность СИО 
    /// </summary>
    string CeoPosition { get; set; }

    /// <summary>
    /// Области предназначенные только для чтения
    /// </summary>
    bool IsReadOnly { get; }

    /// <summary>
    /// Ошибки валидации
    /// </summary>
	string Errors { get; }

      /// <summary>
    /// Показывать ли реквизиты предприятия
    /// </summary>
    bool IsShowRequisites { get; set; }

    /// <summary>
    /// Доступен ли КПП для ввода
    /// </summary>
    bool IsMainKppAvailable { get; }
  }
}
