/*
 * Holds the module's fixed values: background work names, a response code, list heights, Prism
 * region names and view names. None of it has behaviour; other code passes these values to Prism's
 * region manager or compares against them, so each value works as a key. PfrRegionsNames and
 * ViewNames derive from shared base classes, so one type gives access to both the inherited names
 * and this module's own names.
 */
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Pfr.Module.Constants
{
    /// <summary>
    /// A static class, so it cannot be instantiated or derived from; its members are read as
    /// ModuleConstants.Name.
    /// </summary>
    public static class ModuleConstants
    {
        #region Рассылка сообщений о начале обновления настроек почтовых соединений

        /// <summary>
        /// Наименование рабочего потока, нужного для рассылки сообщений ПФР о начале обновления настроек почтовых соединений
        /// </summary>
        public const string PfrConnectionsSettingsUpdateWorkName = "pfr:PfrConnectionsSettingsUpdateWorkName";

        #endregion

        /// <summary>
        /// Declared const, so the compiler copies 28 into every assembly that reads it; after a
        /// change, those assemblies must be rebuilt to see the new value. The same holds for
        /// DirtyInListHeight below.
        /// </summary>
        public const double ExchangeInListHeight = 28;
        public const double DirtyInListHeight = 60;

        /// <summary>
        /// A static field rather than a const, so consumers read its current value at run time
        /// instead of having it copied in at compile time. It uses the same "pfr:" prefix as the
        /// other work and region names.
        /// </summary>
        public static string MailBackgroundWorkName = "pfr:MailBackgroundWorkName";
        /// <summary>
        /// Kept as a string, so any comparison against it is a text comparison: "2" is matched as
        /// written, not as a number.
        /// </summary>
        public static string CoordFIOandSNILSXmlResponseCode = "2";
    }

    /// <summary>
    /// Derives from RegionsNames, so the names declared there can also be reached as
    /// PfrRegionsNames members. Each region this module adds has a value starting with "pfr:".
    /// </summary>
    public class PfrRegionsNames : RegionsNames
    {
        /// <summary>
        /// Prism's region manager looks a region up by this exact text, so the view hosting the
        /// region must set the same string as its region name.
        /// </summary>
        public const string PFR_EXCHANGE_DETAILS_REGION = "pfr:ExchangeDetailsRegion";

        /// <summary>
        /// Регион для конфигурационного элемента фильтра докуменов в журнале
        /// </summary>
        public const string PFR_DOCUMENTS_FILTER_REGION = "pfr:DocumentFilterRegion";

        /// <summary>
        /// Регион для конфигурационного элемента фильтра реестра
        /// </summary>
        public const string PFR_REPORTING_FILTER_REGION = "pfr:ReportingFilterRegion";

        /// <summary>
        /// Регион для конфигурационного элемента фильтра 'грязных' документов в журнале
        /// </summary>
        public const string PFR_DIRTY_DOCUMENTS_FILTER_REGION = "pfr:DirtyDocumentFilterRegion";

        /// <summary>
        /// Регион для конфигурационного элемента настроек запроса сведений от ПФР
        /// </summary>
        public const string PFR_INFO_REQUEST_PARAMS_REGION = "pfr:PfrInfoRequestParamsRegion";

        /// <summary>
        /// Like the other region names, this value is only a key; nothing in this class ties it to
        /// a view.
        /// </summary>
        public const string PFR_DECLARATION_REGION = "pfr:PfrDeclarationRegion";

        /// <summary>
        /// Регион для конфигурационного элемента вложений документа по обмену
        /// </summary>
        public const string PFR_EXCHANGE_DOCUMENT_ATTACHMENTS_REGION = "pfr:PfrExchangeDocumentAttachmentsRegion";
    }

    /// <summary>
    /// Prism navigation finds a view by one of these strings, as in RequestNavigate(region,
    /// ViewNames.SendClarificationView). The base CommonViewNames supplies shared names that can be
    /// reached through this type. Most values look like the full name of a Views type, but the
    /// lookup uses the string exactly as written.
    /// </summary>
    public class ViewNames : LANBEREL.Repository.Constants.CommonViewNames
    {
        #region Отчеты

        /// <summary>
        /// static readonly, not const: consumers read the value from this assembly at run time, so
        /// changing it does not require rebuilding the assemblies that read it.
        /// </summary>
        public static readonly string PfrReportCreationParamsView = "LANBEREL.Pfr.Module.Views.PfrReportCreationParamsView";
        #endregion

        #region Реестры

        public static readonly string PfrFiltrReportView = "LANBEREL.Pfr.Module.Views.PfrFiltrReportView";
        #endregion

        #region роли ПФР

        public static readonly string PfrCompanyEditView = "LANBEREL.Pfr.Module.Views.PfrCompanyEditView";
        /// <summary>
        /// The namespace part here is spelled "PFR", while PfrCompanyEditView above uses "Pfr".
        /// String matching is case-sensitive, so each value must stay identical to the name its
        /// view is registered under.
        /// </summary>
        public static readonly string PfrRepresentedCompanyView = "LANBEREL.PFR.Module.Views.PfrRepresentedCompanyView";
        #endregion

        public static readonly string PfrCompanySelfRegistrationView = "LANBEREL.Pfr.Module.Views.PfrCompanySelfRegistrationView";

        #region Основые регионы представлений создания и редактирования

        #region Электронный документ

        public static readonly string PfrDocumentView = "LANBEREL.Pfr.Module.Views.PfrDocumentView";
        public static readonly string PfrIncludeDocumentView = "LANBEREL.Pfr.Module.Views.PfrIncludeDocumentView";

        #endregion

        #region Электронный обмен

        public static readonly string PfrSettingsView = "LANBEREL.Pfr.Module.Views.PfrSettingsView";
        public static readonly string CompanyReportingSettingsView = "LANBEREL.Pfr.Module.Views.CompanyReportingSettingsView";

        #endregion

        #region Подробная информация об обмене ПФР

        public static readonly string PfrExchangeDetailsView = "LANBEREL.Pfr.Module.Views.PfrExchangeDetailsView";
        public static readonly string PfrExchangeCommentView = "LANBEREL.Pfr.Module.Views.PfrExchangeCommentView";
        public static readonly string PfrLetterTypeView = "LANBEREL.PFR.Module.Views.PFRLetterTypeView";
        public static readonly string PfrLetterParamsView = "LANBEREL.PFR.Module.Views.PfrLetterParamsView";
        public static readonly string WriteMailView = "LANBEREL.PFR.Module.Views.WriteMailView";

        #endregion
        #endregion

        #region Регионы фильтров журнала

        public static readonly string PfrDocumentsListView = "LANBEREL.Pfr.Module.Views.PfrDocumentsListView";
        public static readonly string DocumentsListFilterView = "LANBEREL.Pfr.Module.Views.PfrDocumentsListFilterView";

        public static readonly string PfrDepartmentListView = "LANBEREL.Pfr.Module.Views.PfrDepartmentListView";

        #endregion

        #region Отправка\получение электронных документов

        public static readonly string PfrSendDetailsView = "LANBEREL.Pfr.Module.Views.PfrSendDetailsView";
        public static readonly string PfrInfoRequestParamsView = "LANBEREL.Pfr.Module.Views.PfrInfoRequestParamsView";

        #endregion

        #region Электронный обмен

        public static readonly string PfrExchangeImportView = "LANBEREL.Pfr.Module.Views.PfrExchangeImportView";

        #endregion

        #region Журнал "грязных" документов

        public static readonly string PfrDirtyDocumentsView = "LANBEREL.Pfr.Module.Views.PfrDirtyDocumentsView";
        public static readonly string DirtyDocumentsListFilterView = "LANBEREL.Pfr.Module.Views.DirtyDocumentsListFilterView";

        #endregion

        #region Согласование

        public static readonly string CoordinationFIOandSNILSView = "LANBEREL.Pfr.Module.Views.CoordinationFIOandSNILSView";
        public static readonly string OpenDetailsView = "LANBEREL.Pfr.Module.Views.OpenDetailsView";

        #endregion

        public static readonly string PfrExchangeView = "LANBEREL.Pfr.Module.Views.PfrExchangeView";
        public static readonly string ExchangeDocumentView = "LANBEREL.Pfr.Module.Views.ExchangeDocumentView";
        public static readonly string PfrCheckView = "LANBEREL.Pfr.Module.Views.PfrCheckView";
        public static readonly string pfrDescView = "LANBEREL.Pfr.Module.Views.pfrDescView";
        public static readonly string PfrErrorDescView = "LANBEREL.Pfr.Module.Views.PfrErrorDescView";

        #region выбор подтверждения участника
        public static readonly string PfrServerConfirmView = "LANBEREL.Pfr.Module.Views.PfrServerConfirmView";
        #endregion

        public static readonly string PfrRequestView = "LANBEREL.Pfr.Module.Views.PfrRequestView";
        public static readonly string SendClarificationView = "LANBEREL.Pfr.Module.Views.SendClarificationView";
        public static readonly string PfrRequestConfirmView = "LANBEREL.Pfr.Module.Views.PfrRequestConfirmView";
        /// <summary>
        /// Code refers to this view through the field name, while navigation matches on the value,
        /// which ends in UpDateCheckmlView. Renaming the field changes nothing at run time, but
        /// editing the string changes which registration it finds.
        /// </summary>
        public static readonly string UpDateCheckXmlView = "LANBEREL.Pfr.Module.Views.UpDateCheckmlView";
        public static readonly string UpdateCheckXmlErrorView = "LANBEREL.Pfr.Module.Views.UpdateCheckXmlErrorView";
        public static readonly string LayotEDVView = "LANBEREL.Pfr.Module.Views.LayotEDVView";
        public static readonly string PensionAssignmentView = "LANBEREL.Pfr.Module.Views.PensionAssignmentView";
        public static readonly string ConcesProfessionsView = "LANBEREL.Pfr.Module.Views.ConcesProfessionsView";
        /// <summary>
        /// The value ends in InformationCollectionForm, without the View suffix the field name has;
        /// as with the others, only the string text takes part in the lookup.
        /// </summary>
        public static readonly string InformationCollectionFormView = "LANBEREL.Pfr.Module.Views.InformationCollectionForm";
        public static readonly string PfrResponceConfirmView = "LANBEREL.Pfr.Module.Views.PfrResponceConfirmView";
        public static readonly string AttachmentsListView = "LANBEREL.Pfr.Module.Views.AttachmentsListView";
        public static readonly string AttachmentView = "LANBEREL.PFR.Module.Views.AttachmentView";

        #region Работа с конфигурационными файлами
        /// <summary>
        /// The value sits under the LANBEREL.Fsgs.Module.Views namespace even though the field is
        /// in the Pfr module's ViewNames. The string is matched exactly as written.
        /// </summary>
        public static readonly string PfrCompanyMailSettingsView = "LANBEREL.Fsgs.Module.Views.PfrCompanyMailSettingsView";
        #endregion

        #region Настройка синонимов ответственных лиц
        public static readonly string PfrCompanySynsView = "LANBEREL.PFR.Module.Views.PfrCompanySynsView";
        #endregion
        public static readonly string PfrExchangeAttachmentsListView = "LANBEREL.PFR.Module.Views.PfrExchangeAttachmentsListView";
        public static readonly string AnswerForRetroConvertionView = "LANBEREL.PFR.Module.Views.AnswerForRetroConvertionView";
        public static readonly string PfrDirtyDetailsView = "LANBEREL.Pfr.Module.Views.PfrDirtyDetailsView";
        public static readonly string ChangeExchangeStatusView = "LANBEREL.Pfr.Module.Views.ChangeExchangeStatusView";

        public static readonly string WorkerStateRequestView = "LANBEREL.Pfr.Module.Views.WorkerStateRequestView";

        public static readonly string PfrSendStatementView = "LANBEREL.Pfr.Module.Views.PfrSendStatementView";

        public static readonly string PfrSendAuthorizationNoticeView = "LANBEREL.Pfr.Module.Views.PfrSendAuthorizationNoticeView";
    }
}
