using System;
using System.ComponentModel;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
  /// <summary>
  /// Интерфейс ViewModel содержащей вью "Главный экран"
  /// </summary>
  public interface IMainPagesViewModel: IWithCommandsViewModel, IViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Выбрана страница "Главная"
    /// </summary>
     bool IsMainPageSelected { get; set; }
    /// <summary>
    /// Выбрана страница "Отчетность"
    /// </summary>
     bool IsReportingPageSelected { get; set; }
    /// <summary>
    /// Выбрана страница "Электронный документооборт"
    /// </summary>
     bool IsEdoPageSelected { get; set; }
    /// <summary>
    /// Выбрана страница "Анализ деятельности"
    /// </summary>
     bool IsAnalisysPageSelected { get; set; }
    /// <summary>
    /// Выбрана страница "Контрагенты"
    /// </summary>
     bool IsContractorsCheckPageSelected { get; set; }
    /// <summary>
    /// Выбрана страница "Компания"
    /// </summary>
     bool IsCompaniesPageSelected { get; set; }
    /// <summary>
    /// Выбрана страница "Настройки"
    /// </summary>
     bool IsSettingsPageSelected { get; set; }

    /// <summary>
    /// Кол-во отчетности
    /// </summary>
    long ReportingCount { get; set; }
    /// <summary>
    /// Кол-во документов ЭДО
    /// </summary>
    long EdoDocumentsCount { get; set; }
    /// <summary>
    /// Действие после загрузки представления
    /// </summary>
    Action AfterViewLoadAction { get; }
    /// <summary>
    /// Идет обработка 
    /// </summary>
    bool IsBusy { get; }
    /// <summary>
    /// Свойство для скрытия правой панели с событиями
    /// </summary>
    bool IsRightPanelOpen { get; set; }
    /// <summary>
    /// Есть ли новые сообщения
    /// </summary>
    bool IsNewMassages { get; }

    /// <summary>
    /// Выбрана страница "Сервисы"
    /// </summary>
    bool IsServicesPageSelected { get; set; }
    /// <summary>
    /// Показывать ли страницу с документами
    /// </summary>
    bool IsShowReportingPage { get; }
    /// <summary>
    /// Показывать ли страницу с отчетностью
    /// </summary>
    bool IsShowDocumentsPage { get; }
    /// <summary>
    /// Показывать ли страницу с анализом 
    /// </summary>
    bool IsShowAnalysisPage { get; }

    /// <summary>
    /// Показывать ли страницу с контрагентами
    /// </summary>
    bool IsShowContractorsPage { get; }
    /// <summary>
    /// Показывать ли страницу с сервисами
    /// </summary>
    bool IsShowServicesPage { get; }
    /// <summary>
    /// Показывать ли страницу с компанией
    /// </summary>
    bool IsShowCompanyPage { get; }
    /// <summary>
    /// Показывать ли правую панель
    /// </summary>
    bool IsShowRightPanel { get; }
  }
}
