namespace LANBEREL.Tax.Module.Constants
{
  /// <summary>
  /// Параметры модуля, передаваемые через окружение.
  /// </summary>
  public enum ModuleEnvironmentParams
  {
    /// <summary>
    /// Компания, для которой выполняетя формирование декларации.
    /// </summary>
    ReportingCompany,

    /// <summary>
    /// Декларация, с которой работает пользователей.
    /// </summary>
    WorkingDocumentIdentifier = 3,

    /// <summary>
    /// Отчетный год декларации, с которой работает пользователей.
    /// </summary>
    WorkingDocumentYear = 4,

    /// <summary>
    /// Отчетный период декларации, с которой работает пользователей.
    /// </summary>
    WorkingDocumentPeriod = 5,

    /// <summary>
    /// Признак расширенного формата обмена документами.
    /// </summary>
    DetailedExchange = 7,

    /// <summary>
    /// Документ, над которым требуется выполнить действие.
    /// </summary>
    HistoryRecordToView = 8,

    /// <summary>
    /// Контекст для визарда заявлений по электронному взаимодействию
    /// </summary>
    IonOnlineWizardContext = 10,

    /// <summary>
    /// Контент сформированного документа.
    /// </summary>
    GeneratedContent = 11,
  }
}
