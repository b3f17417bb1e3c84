/*
 * Extends the common view names with this module's view names. Each value is a namespace-qualified
 * view class name under LANBEREL.CalviNia.Module.Views and is passed to a region manager as the
 * navigation target.
 */
using LANBEREL.Repository.Constants;

namespace LANBEREL.CalviNia.Module.Constants
{
    internal class ViewNames : CommonViewNames
    {
        /// <summary>
        /// NavigateToReportCreationParamsEventHandler navigates to this view in the
        /// "inf:ReportingCreationRegion" region.
        /// </summary>
        public const string CalviNiaReportCreationParamsView = "LANBEREL.CalviNia.Module.Views.CalviNiaReportCreationParamsView";

        /// <summary>
        /// Полный путь вместе с именем вью для документа
        /// </summary>
        public const string CalviNiaDocumentView = "LANBEREL.CalviNia.Module.Views.CalviNiaDocumentView";

        public const string CalviNiaTreeView = "LANBEREL.CalviNia.Module.Views.CalviNiaTreeView";

        public const string CalviNiaDocumentsListView = "LANBEREL.CalviNia.Module.Views.CalviNiaDocumentsListView";

        public const string CalviNiaFilterDocumentsListView = "LANBEREL.CalviNia.Module.Views.CalviNiaFilterDocumentsListView";

        public const string CalviNiaDocumentDetailsView = "LANBEREL.CalviNia.Module.Views.CalviNiaDocumentDetailsView";

        /// <summary>
        /// CompanyForEditLoadedHandler navigates to this view in the
        /// "inf:CompanyEditCalviNiaRegion" region.
        /// </summary>
        public const string CalviNiaCompanyEditView = "LANBEREL.CalviNia.Module.Views.CalviNiaCompanyEditView";
    }
}
