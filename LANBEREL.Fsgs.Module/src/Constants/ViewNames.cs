/*
 * Maps each fsgs view to a navigation key that is the view's full type name under
 * LANBEREL.Fsgs.Module.Views. Handlers pass these keys to Prism region navigation; for example,
 * CompanyForEditLoadedHandler navigates to FsgsCompanyEditView, FsgsCompanySelfRegistrationView or
 * FsgsRepresentedCompanyView. The class derives from CommonViewNames, so the inherited names can
 * be reached through it as well. The fields are static readonly rather than const, so their values
 * are read at run time instead of being copied into calling code when it is built.
 */
using LANBEREL.Repository.Constants;

namespace LANBEREL.Fsgs.Module.Constants
{
    public class ViewNames : CommonViewNames
    {
        /// <summary>
        /// The public constructor takes no arguments and does nothing, so the class can still be
        /// created even though every member it declares here is static.
        /// </summary>
        public ViewNames()
        {
        }

        /// <summary>
        /// The navigated key has to match the name under which the view was registered, because
        /// Prism looks up the view by this exact string.
        /// </summary>
        public static readonly string FsgsCompanyEditView = "LANBEREL.Fsgs.Module.Views.FsgsCompanyEditView";

        public static readonly string FsgsRepresentedCompanyView = "LANBEREL.Fsgs.Module.Views.FsgsRepresentedCompanyView";

        public static readonly string FsgsCompanySelfRegistrationView = "LANBEREL.Fsgs.Module.Views.FsgsCompanySelfRegistrationView";

        public static readonly string FsgsDocumentView = "LANBEREL.Fsgs.Module.Views.FsgsDocumentView";

        public static readonly string FsgsReportCreationParamView = "LANBEREL.Fsgs.Module.Views.FsgsReportCreationParamView";

        public static readonly string FsgsReportDocumentFilterParamSelectView = "LANBEREL.Fsgs.Module.Views.FsgsReportDocumentFilterParamSelectView";

        public static readonly string ReportListView = "LANBEREL.Fsgs.Module.Views.ReportListView";

        public static readonly string FsgsSettingsView = "LANBEREL.Fsgs.Module.Views.FsgsSettingsView";

        public static readonly string FsgsDepartmentListView = "LANBEREL.Fsgs.Module.Views.FsgsDepartmentListView";

        public static readonly string FsgsLetterParamsView = "LANBEREL.Fsgs.Module.Views.FsgsLetterParamsView";

        public static readonly string SendClarificationView = "LANBEREL.Fsgs.Module.Views.SendClarificationView";

        public static readonly string FsgsExchangeDetailsView = "LANBEREL.Fsgs.Module.Views.FsgsExchangeDetailsView";

        public static readonly string FsgsExchangeCommentView = "LANBEREL.Fsgs.Module.Views.FsgsExchangeCommentView";

        public static readonly string FsgsExchangesListView = "LANBEREL.Fsgs.Module.Views.FsgsExchangesListView";

        public static readonly string FsgsLetterTypeView = "LANBEREL.Fsgs.Module.Views.FsgsLetterTypeView";

        public static readonly string FsgsWriteMailView = "LANBEREL.Fsgs.Module.Views.FsgsWriteMailView";

        public static readonly string FsgsDocumentsListFilterView = "LANBEREL.Fsgs.Module.Views.FsgsDocumentsListFilterView";

        /// <summary>
        /// The field name says "DirtyList" but the key points to FsgsDirtyDocumentsView, and
        /// navigation goes by the key, not by the field name.
        /// </summary>
        public static readonly string FsgsDirtyListView = "LANBEREL.Fsgs.Module.Views.FsgsDirtyDocumentsView";

        /// <summary>
        /// As with FsgsDirtyListView, this key uses the type name FsgsDirtyDocumentsListFilterView,
        /// which differs from the field name.
        /// </summary>
        public static readonly string FsgsDirtyListFilterView = "LANBEREL.Fsgs.Module.Views.FsgsDirtyDocumentsListFilterView";

        public static readonly string FsgsNotificationView = "LANBEREL.Fsgs.Module.Views.FsgsNotificationView";

        public static readonly string FsgsProtocolView = "LANBEREL.Fsgs.Module.Views.FsgsProtocolView";

        public static readonly string ExchangeDocumentView = "LANBEREL.Fsgs.Module.Views.ExchangeDocumentView";

        public static readonly string FsgsXmlDocumentView = "LANBEREL.Fsgs.Module.Views.FsgsXmlDocumentView";

        public static readonly string AccountantReportView = "LANBEREL.Fsgs.Module.Views.AccountantReportView";

        public static readonly string FsgsCompanyMailSettingsView = "LANBEREL.Fsgs.Module.Views.FsgsCompanyMailSettingsView";

        public static readonly string FsgsReportingListView = "LANBEREL.Fsgs.Module.Views.FsgsReportingListView";

        public static readonly string FsgsReportingFilterView = "LANBEREL.Fsgs.Module.Views.FsgsReportingFilterView";

        public static readonly string FsgsChangeExchangeStatusView = "LANBEREL.Fsgs.Module.Views.FsgsChangeExchangeStatusView";

        public static readonly string FsgsDirtyDetailsView = "LANBEREL.Fsgs.Module.Views.FsgsDirtyDetailsView";

        /// <summary>
        /// ChooseRouteView and UpdateFsgsTemplateView follow the same rule: the key is the full
        /// type name under the module's Views namespace.
        /// </summary>
        public static readonly string ChooseRouteView = "LANBEREL.Fsgs.Module.Views.ChooseRouteView";
        public static readonly string UpdateFsgsTemplateView = "LANBEREL.Fsgs.Module.Views.UpdateFsgsTemplateView";
    }
}
