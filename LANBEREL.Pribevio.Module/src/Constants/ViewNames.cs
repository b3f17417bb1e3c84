/*
 * Maps each view of the module to a string key made of a dotted namespace path and the field's own
 * name, gathered on one class derived from CommonViewNames so the shared names and these are
 * reached through a single type. Only the string values carry meaning at run time; renaming a
 * field leaves its value, and anything keyed on that value, unchanged. All entries are static
 * readonly strings, set once when the class is first used.
 */
using LANBEREL.Repository.Constants;

namespace LANBEREL.Pribevio.Module.Constants
{
  /// <summary>
  /// A field declared here with the same name as a member of CommonViewNames would hide that member
  /// for code that goes through ViewNames, so new names should be checked against the base class
  /// first.
  /// </summary>
  public class ViewNames : CommonViewNames
  {
    /// <summary>
    /// Apart from ChangeExchangeStatusView, every value is the shared dotted prefix followed by the
    /// field name spelled exactly as the field is, so a value can be read off its field name.
    /// </summary>
    public static readonly string PribevioReportCreationParamsView = "LANBEREL.Pribevio.Module.Views.PribevioReportCreationParamsView";
    public static readonly string PribevioCompanyEditView = "LANBEREL.Pribevio.Module.Views.PribevioCompanyEditView";
    public static readonly string PribevioRepresentedCompanyView = "LANBEREL.Pribevio.Module.Views.PribevioRepresentedCompanyView";
    public static readonly string PribevioCompanySelfRegistrationView = "LANBEREL.Pribevio.Module.Views.PribevioCompanySelfRegistrationView";
    public static readonly string PribevioDocumentView = "LANBEREL.Pribevio.Module.Views.PribevioDocumentView";

    // CSCFSS-4672
    public static readonly string PribevioDisabiltySheetView = "LANBEREL.Pribevio.Module.Views.PribevioDisabiltySheetView";

    /// <summary>
    /// Being static readonly rather than const, these values are read at run time, so they cannot
    /// appear as attribute arguments or switch case labels, and dependent assemblies pick up a
    /// changed value without being rebuilt.
    /// </summary>
    public static readonly string PribevioSettingsView = "LANBEREL.Pribevio.Module.Views.PribevioSettingsView";
    public static readonly string CompanyReportingSettingsView = "LANBEREL.Pribevio.Module.Views.CompanyReportingSettingsView";
    public static readonly string PribevioDirtyDocumentsView = "LANBEREL.Pribevio.Module.Views.PribevioDirtyDocumentsView";
    public static readonly string PribevioExchangesListView = "LANBEREL.Pribevio.Module.Views.PribevioExchangesListView";
    public static readonly string DirtyDocumentsListFilterView = "LANBEREL.Pribevio.Module.Views.DirtyDocumentsListFilterView";
    public static readonly string DocumentsListFilterView = "LANBEREL.Pribevio.Module.Views.DocumentsListFilterView";
    /// <summary>
    /// The "PRIBEVIO" casing here differs from the other entries, so anything matching this name has to
    /// use it exactly as written.
    /// </summary>
    public static readonly string ChangeExchangeStatusView = "LANBEREL.PRIBEVIO.Module.Views.ChangeExchangeStatusView";
    public static readonly string ExchangeDetailsView = "LANBEREL.Pribevio.Module.Views.ExchangeDetailsView";
    public static readonly string ExchangeCommentView = "LANBEREL.Pribevio.Module.Views.ExchangeCommentView";
    public static readonly string ExchangeDocumentView = "LANBEREL.Pribevio.Module.Views.ExchangeDocumentView";
    public static readonly string ServerConfirmView = "LANBEREL.Pribevio.Module.Views.ServerConfirmView";

    // CSCrm03790_PRIBEVIO Корректировки 12.01.2016.docx в разделе 2 Перенос функциональности от версии 2.6.2.58
    public static readonly string ReportAcceptView = "LANBEREL.Pribevio.Module.Views.ReportAcceptView";
    // CSCrm03790_PRIBEVIO Корректировки 12.01.2016.docx в разделе 2 Перенос функциональности от версии 2.6.2.58

    public static readonly string ErrorNotificationView = "LANBEREL.Pribevio.Module.Views.ErrorNotificationView";
    public static readonly string SendClarificationView = "LANBEREL.Pribevio.Module.Views.SendClarificationView";
    public static readonly string PribevioCompanyMailSettingsView = "LANBEREL.Pribevio.Module.Views.PribevioCompanyMailSettingsView";
    public static readonly string PribevioReportingFilterView = "LANBEREL.Pribevio.Module.Views.PribevioReportingFilterView";
    public static readonly string PribevioReportingListView = "LANBEREL.Pribevio.Module.Views.PribevioReportingListView";
    public static readonly string PribevioDirtyDetailsView = "LANBEREL.Pribevio.Module.Views.PribevioDirtyDetailsView";

    // CSCFSS-4672
    public static readonly string PribevioRequestDisabiltySheetView = "LANBEREL.Pribevio.Module.Views.PribevioRequestDisabiltySheetView";
    public static readonly string PribevioDisabiltySheetsListView = "LANBEREL.Pribevio.Module.Views.PribevioDisabiltySheetsListView";
    public static readonly string PribevioDisabilitySheetsActionsView = "LANBEREL.Pribevio.Module.Views.PribevioDisabilitySheetsActionsView";
    public static readonly string PribevioWorkersSelectionView = "LANBEREL.Pribevio.Module.Views.PribevioWorkersSelectionView";
    public static readonly string PribevioDisabilitySheetDetailsView = "LANBEREL.Pribevio.Module.Views.PribevioDisabilitySheetDetailsView";
    public static readonly string PribevioDocumentCheckView = "LANBEREL.Pribevio.Module.Views.PribevioDocumentCheckView";

    public static readonly string PribevioImportChooseConnectionView = "LANBEREL.Pribevio.Module.Views.PribevioImportChooseConnectionView";
    public static readonly string PribevioChooseWorkersView = "LANBEREL.Pribevio.Module.Views.PribevioChooseWorkersView"; // выбор работников для формирования проверки
    public static readonly string PribevioImportWorkersView = "LANBEREL.Pribevio.Module.Views.PribevioImportWorkersView"; // окно импорта работников

    // CSCFSS-3935
    public static readonly string PribevioAttachmentsListView = "LANBEREL.Pribevio.Module.Views.PribevioAttachmentsListView";
    public static readonly string PribevioChooseFormTypeView = "LANBEREL.Pribevio.Module.Views.PribevioChooseFormTypeView";
    
    /// <summary>
    /// CSCFSS-5050 Диалоговое окно выбора параметров формирования запроса.
    /// </summary>
    public static readonly string PribevioInfoRequestParamsView = "LANBEREL.Pribevio.Module.Views.PribevioInfoRequestParamsView";

    /// <summary>
    /// Nothing here checks that two fields hold distinct values, so a new entry must not reuse an
    /// existing string; the order of fields in the class has no effect.
    /// </summary>
    public static readonly string ProactiveChangeStatusView = "LANBEREL.Pribevio.Module.Views.ProactiveChangeStatusView";
  }
}
