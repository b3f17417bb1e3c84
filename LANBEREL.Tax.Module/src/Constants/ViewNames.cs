/*
 * Maps short view names to full type-name strings. All but one value sit under
 * "LANBEREL.Tax.Module.Views" and end in the field's own name, which ties each entry to the view
 * class it names. The class derives from CommonViewNames, so the common view names and these are
 * reached through one type. Most entries are static readonly, a few are plain static. Renaming or
 * moving a view class means updating its string here, since nothing in this file checks that the
 * named type exists.
 */
using LANBEREL.Repository.Constants;

namespace LANBEREL.Tax.Module.Constants
{
    /// <summary>
    /// Inheriting from CommonViewNames lets code write ViewNames.X for both the shared names and
    /// the tax-specific ones below.
    /// </summary>
    public class ViewNames : CommonViewNames
    {
        /// <summary>
        /// static readonly rather than const means callers read the value at run time instead of
        /// having it copied into their own compiled code, so changing a string here takes effect
        /// without rebuilding them.
        /// </summary>
        public static readonly string TaxLetterTypeView = "LANBEREL.Tax.Module.Views.TaxLetterTypeView";
        public static readonly string TaxReportCreationParamsView = "LANBEREL.Tax.Module.Views.TaxReportCreationParamsView";
        public static readonly string TaxLetterParamsView = "LANBEREL.Tax.Module.Views.TaxLetterParamsView";
        public static readonly string TaxCompanyEditView = "LANBEREL.Tax.Module.Views.TaxCompanyEditView";
        public static readonly string TaxCompanySelfRegistrationView = "LANBEREL.Tax.Module.Views.TaxCompanySelfRegistrationView";
        public static readonly string TaxDocumentView = "LANBEREL.Tax.Module.Views.TaxDocumentView";
        public static readonly string TaxGroupDistributionView = "LANBEREL.Tax.Module.Views.TaxGroupDistributionView";
        public static readonly string TaxAddDocumentView = "LANBEREL.Tax.Module.Views.TaxAddDocumentView";
        public static readonly string TaxIncludeDocumentView = "LANBEREL.Tax.Module.Views.TaxIncludeDocumentView";
        public static readonly string TaxXmlDocumentView = "LANBEREL.Tax.Module.Views.TaxXmlDocumentView";
        public static readonly string TaxSettingsView = "LANBEREL.Tax.Module.Views.TaxSettingsView";
        public static readonly string TaxFiltrReportView = "LANBEREL.Tax.Module.Views.TaxFiltrReportView";
        public static readonly string TaxDocumentsListView = "LANBEREL.Tax.Module.Views.TaxDocumentsListView";
        /// <summary>
        /// Not the same key as ListDocumentsFilterView further down, which differs in word order
        /// and points into a different namespace.
        /// </summary>
        public static readonly string DocumentsListFilterView = "LANBEREL.Tax.Module.Views.DocumentsListFilterView";
        public static readonly string TaxDirtyDocumentsView = "LANBEREL.Tax.Module.Views.TaxDirtyDocumentsView";
        public static readonly string ReadyToSendDocumentsView = "LANBEREL.Tax.Module.Views.ReadyToSendDocumentsView";
        public static readonly string DirtyDocumentsListFilterView = "LANBEREL.Tax.Module.Views.DirtyDocumentsListFilterView";
        public static readonly string ReadyToSendDocumentsFilterView = "LANBEREL.Tax.Module.Views.ReadyToSendDocumentsFilterView";
        public static readonly string ExchangeDetailsView = "LANBEREL.Tax.Module.Views.ExchangeDetailsView";
        public static readonly string ExchangeCommentView = "LANBEREL.Tax.Module.Views.ExchangeCommentView";
        public static readonly string ChangeExchangeStatusView = "LANBEREL.Tax.Module.Views.ChangeExchangeStatusView";
        public static readonly string ExchangeDocumentView = "LANBEREL.Tax.Module.Views.ExchangeDocumentView";
        public static readonly string DocumentCameralChecksView = "LANBEREL.Tax.Module.Views.DocumentCameralChecksView";
        public static readonly string DocumentTalmetraChecksView = "LANBEREL.Tax.Module.Views.DocumentTalmetraChecksView";
        public static readonly string ReceiveDeclarationView = "LANBEREL.Tax.Module.Views.ReceiveDeclarationView";
        public static readonly string DateDeclarationView = "LANBEREL.Tax.Module.Views.DateDeclarationView";
        public static readonly string CompanyReportingSettingsView = "LANBEREL.Tax.Module.Views.CompanyReportingSettingsView";
        public static readonly string AttachmentsListView = "LANBEREL.Tax.Module.Views.AttachmentsListView";
        public static readonly string ZENDATRADistributionView = "LANBEREL.Tax.Module.Views.ZENDATRADistributionView";
        public static readonly string SendClarificationView = "LANBEREL.Tax.Module.Views.SendClarificationView";
        public static readonly string TaxDeclarationView = "LANBEREL.Tax.Module.Views.TaxDeclarationView";
        public static readonly string ProcurationView = "LANBEREL.Tax.Module.Views.ProcurationView";
        public static readonly string InventoryAttachmentsView = "LANBEREL.Tax.Module.Views.InventoryAttachmentsView";
        public static readonly string InventoryPersonalParamsView = "LANBEREL.Tax.Module.Views.InventoryPersonalParamsView";
        public static readonly string TaxAdditionalDocumentView = "LANBEREL.Tax.Module.Views.TaxAdditionalDocumentView";
        public static readonly string ContractorsListView = "LANBEREL.Tax.Module.Views.ContractorsListView";
        public static readonly string IonOnlineWizardView = "LANBEREL.Tax.Module.Views.IonOnlineWizardView";
        public static readonly string GreetingView = "LANBEREL.Tax.Module.Views.GreetingView";
        public static readonly string RequisitesView = "LANBEREL.Tax.Module.Views.RequisitesView";
        public static readonly string ExtraRequisitesView = "LANBEREL.Tax.Module.Views.ExtraRequisitesView";
        public static readonly string ResponceView = "LANBEREL.Tax.Module.Views.ResponceView";
        public static readonly string IonOnlineDocumentsView = "LANBEREL.Tax.Module.Views.IonOnlineDocumentsView";
        public static readonly string TaxInfoRequestParamsView = "LANBEREL.Tax.Module.Views.TaxInfoRequestParamsView";
        /// <summary>
        /// This value points into the "LANBEREL.Infrastructure.Module.Views" namespace rather than
        /// the tax views namespace, so the view it names sits outside this module.
        /// </summary>
        public static readonly string ListDocumentsFilterView = "LANBEREL.Infrastructure.Module.Views.ListDocumentsFilterView";
        public static readonly string TaxRepresentedCompanyEditView = "LANBEREL.Tax.Module.Views.TaxRepresentedCompanyEditView";
        public static readonly string ChooseAttachmentTypeView = "LANBEREL.Tax.Module.Views.ChooseAttachmentTypeView";
        /// <summary>
        /// These three lack readonly, so unlike their neighbours any code can overwrite them, and
        /// later reads of the field see the new value.
        /// </summary>
        public static string BuhAttachmentsView = "LANBEREL.Tax.Module.Views.BuhAttachmentsView";
        public static string ImpossPresentAttachmentsView = "LANBEREL.Tax.Module.Views.ImpossPresentAttachmentsView";
        public static string Knd042AttachmentsView = "LANBEREL.Tax.Module.Views.Knd042AttachmentsView";
        /// <summary>
        /// From here on the entries return to static readonly.
        /// </summary>
        public static readonly string TaxCompanyMailSettingsView = "LANBEREL.Tax.Module.Views.TaxCompanyMailSettingsView";
        public static readonly string TaxTextDocumentView = "LANBEREL.Tax.Module.Views.TaxTextDocumentView";
        public static readonly string AnswerForInventoryView = "LANBEREL.Tax.Module.Views.AnswerForInventoryView";
        public static readonly string TaxDirtyDetailsView = "LANBEREL.Tax.Module.Views.TaxDirtyDetailsView";
        public static readonly string NO_NDFL2_RegistryView = "LANBEREL.Tax.Module.Views.NO_NDFL2_RegistryView";
        public static readonly string TaxRoutesChooseView = "LANBEREL.Tax.Module.Views.TaxRoutesChooseView";
        /// <summary>
        /// The field name drops the "Tax" prefix that its value carries: the string ends in
        /// "TaxSignerOptionsView", not "SignerOptionsView".
        /// </summary>
        public static readonly string SignerOptionsView = "LANBEREL.Tax.Module.Views.TaxSignerOptionsView";
        public static readonly string TaxUpdateSonoView = "LANBEREL.Tax.Module.Views.TaxUpdateSonoView";
        public static readonly string TaxRouteForTaxCodeView = "LANBEREL.Tax.Module.Views.TaxRouteForTaxCodeView";
        public static readonly string TaxMonitoringAttachView = "LANBEREL.Tax.Module.Views.TaxMonitoringAttachView";
        public static readonly string Tax1110304PartImportView = "LANBEREL.Tax.Module.Views.Tax1110304PartImportView";
        public static readonly string PricingMessageView = "LANBEREL.Tax.Module.Views.PricingMessageView";
        /// <summary>
        /// As with SignerOptionsView, the value's last segment is "TaxChoose1110301View", not the
        /// field name.
        /// </summary>
        public static readonly string Choose1110301View = "LANBEREL.Tax.Module.Views.TaxChoose1110301View";
        public static readonly string InfoInternalControlSystemAttachView = "LANBEREL.Tax.Module.Views.InfoInternalControlSystemAttachView";
        public static readonly string PredostMotivMnenView = "LANBEREL.Tax.Module.Views.PredostMotivMnenView";
        public static readonly string PredostMotivMnenChooseView = "LANBEREL.Tax.Module.Views.PredostMotivMnenChooseView";
        public static readonly string TaxCompanySelectImportView = "LANBEREL.Tax.Module.Views.TaxCompanySelectImportView";
        /// <summary>
        /// The last entry follows the usual pattern: the namespace prefix plus the field name
        /// itself.
        /// </summary>
        public static readonly string UnloadDocumentsFilterView = "LANBEREL.Tax.Module.Views.UnloadDocumentsFilterView";
    }
}
