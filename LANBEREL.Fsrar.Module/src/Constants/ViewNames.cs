/*
 * Holds fully qualified view type names, extending the common view names, used as names when
 * opening views; CheckDocumentActivity, for instance, opens FsrarDocumentView by this string.
 */
using LANBEREL.Repository.Constants;

namespace LANBEREL.Fsrar.Module.Constants
{
    internal class ViewNames : CommonViewNames
    {
        public const string FsrarCompanyEditView = "LANBEREL.Fsrar.Module.Views.FsrarCompanyEditView";
        public const string FsrarDocumentsListView = "LANBEREL.Fsrar.Module.Views.FsrarDocumentsListView";
        public const string FsrarFilterDocumentsListView = "LANBEREL.Fsrar.Module.Views.FsrarFilterDocumentsListView";

        public const string FsrarDocumentView = "LANBEREL.Fsrar.Module.Views.FsrarDocumentView";
        /// <summary>
        /// The value's word order differs from the constant's name, so any match must use the
        /// string, not the name.
        /// </summary>
        public const string FsrarDocumentXmlView = "LANBEREL.Fsrar.Module.Views.FsrarXmlDocumentView";
        public const string FsrarSettingsView = "LANBEREL.Fsrar.Module.Views.FsrarSettingsView";
        public const string FsrarReportCreationParamsView = "LANBEREL.Fsrar.Module.Views.FsrarReportCreationParamsView";
        public const string SendClarificationView = "LANBEREL.Fsrar.Module.Views.SendClarificationView";

        public const string FsrarDocumentDetailsView = "LANBEREL.Fsrar.Module.Views.FsrarDocumentDetailsView";
    }
}
