using System;


namespace LANBEREL.Pfr.Module.Constants
{
    /// <summary>
    /// Keys for values shared between the module's views; each key's comment names the type stored
    /// under it, so a reader must cast to that type when taking the value out.
    /// </summary>
    public enum ModuleEnvironmentParams
    {
        /// <summary>
        /// Выбранная форма отчётности. Элемент PfrFormInfo из FormInfrastructure
        /// </summary>
        SelectedReportingForm,
        /// <summary>
        /// Режим текущей работы с документом. По умолчанию "Creating". Элемент WorkAtDocMode.
        /// </summary>
        CurrentDocumentWorkMode,
        /// <summary>
        /// Предприятие, в пользу которого формируется отчёт. Element of ICompany.
        /// </summary>
        ReportingCompany,
        /// <summary>
        /// Идентификатор текущего открытого документа. Элемент Guid.
        /// </summary>
        WorkingDocumentIdentifier,
        /// <summary>
        /// Отчётный период. Элемент IReportingPeriod
        /// </summary>
        WorkingDocumentPeriod,
        /// <summary>
        /// Используется для хранения периода для непериодических форм.
        /// </summary>
        CustomWorkingDocumentPeriod,
        /// <summary>
        /// Отчётный год. Элемент INullable int.
        /// </summary>
        WorkingDocumentYear,
        /// <summary>
        /// Выбранная запись истории действий, которую требуется просмотреть.
        /// </summary>
        HistoryRecordToView,
        /// <summary>
        /// Флаг детального режима обмена.
        /// </summary>
        DetailedExchange,
        /// <summary>
        /// Отчётная форма, для заполнения включений. IPFRFormInfo.
        /// </summary>
        IncludeRepoкtingForm,
        /// <summary>
        /// Режим просмотра документа, для заполнения включений. ViewDocMode
        /// </summary>
        IncludeDocumentViewMode,
        /// <summary>
        /// Действие, вызвавщее появление окна заполнения включений. ViewDocActions
        /// </summary>
        AddIncludeDocumentAction,
        /// <summary>
        /// Открытый документ, в предках которого инициировано действие заполнения
        /// включения. Для того, чтобы у новосозданного включения можно было установить ссылку на родителя. IDocument
        /// </summary>
        IncludeOpenDocument,
        /// <summary>
        /// Номер пакета, в который входит заполняемое включение.
        /// </summary>
        IncludeDocumentPackNumber,
        /// <summary>
        /// Регистрационный номер текущего подключения.
        /// </summary>
        CurrentConnectionRegNumber,
        /// <summary>
        /// ФИО страхователя для раздела 6.
        /// </summary>
        Section6InsurantName,

        /// <summary>
        /// Список номеров застрахованных лиц.
        /// </summary>
        SelectedWorkers,
    }
}
