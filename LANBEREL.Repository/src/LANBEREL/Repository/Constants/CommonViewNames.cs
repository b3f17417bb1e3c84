/*
 * Collects string constants naming views, each spelled as the full name of a type in the
 * LANBEREL.Infrastructure.Module.Views namespace.
 */
namespace LANBEREL.Repository.Constants
{
    /// <summary>
    /// The values are static readonly rather than const, so other assemblies read them at run time
    /// instead of copying them in at compile time.
    /// </summary>
    public class CommonViewNames
    {
        /// <summary>
        /// Each string repeats the namespace prefix, so a renamed or moved view type needs its
        /// entry edited by hand.
        /// </summary>
        public static readonly string ContentView = "LANBEREL.Infrastructure.Module.Views.ContentView";
        public static readonly string ReportingManagementView = "LANBEREL.Infrastructure.Module.Views.ReportingManagementView";
        public static readonly string ListDocumentsView = "LANBEREL.Infrastructure.Module.Views.ListDocumentsView";
        public static readonly string DirtyDocumentsListView = "LANBEREL.Infrastructure.Module.Views.DirtyDocumentsListView";
        public static readonly string ErrorMessagesView = "LANBEREL.Infrastructure.Module.Views.ErrorMessagesView";
        public static readonly string MainLeftView = "LANBEREL.Infrastructure.Module.Views.MainLeftView";
        public static readonly string NavigationTreeView = "LANBEREL.Infrastructure.Module.Views.NavigationTreeView";
        public static readonly string ProgressReportView = "LANBEREL.Infrastructure.Module.Views.ProgressReportView";
        public static readonly string ProgressUpdateRepresentedCertView = "LANBEREL.Infrastructure.Module.Views.ProgressUpdateRepresentedCertView";
        public static readonly string ChooseSummaryReportFormatView = "LANBEREL.Infrastructure.Module.Views.ChooseSummaryReportFormatView";

    }
}
