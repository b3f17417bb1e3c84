/*
 * Holds compile-time constants for the module: a list item height, the documents filter region
 * name added to the inherited region names, and the fully qualified view names used as navigation
 * targets.
 */
namespace LANBEREL.Talrefen.Module.Constants
{
    using LANBEREL.Infrastructure.Interface;
    
    internal class ModuleConstants
    {
        public const double DocumentInListHeight = 60;
    }

    /// <summary>
    /// Represents regions names for Talrefen
    /// </summary>
    public class TalrefenRegionsNames : RegionsNames
    {
        /// <summary>
        /// documents filter region name 
        /// </summary>
        public const string TALREFEN_DOCUMENTS_FILTER_REGION = "talrefen:DocumentFilterRegion";
    }

    /// <summary>
    /// Each value is a navigation key passed to RequestNavigate, so it must equal the name the view
    /// is registered under; a mismatch shows up only when navigating.
    /// </summary>
    internal class ViewNames : LANBEREL.Repository.Constants.CommonViewNames
    {
        public const string TalrefenReportCreationParamsView = "LANBEREL.Talrefen.Module.Views.TalrefenReportCreationParamsView";
        
        public const string TalrefenDocumentView = "LANBEREL.Talrefen.Module.Views.TalrefenDocumentView";

        /// <summary>
        /// Unlike its siblings, the last segment of this value has no Talrefen prefix, so it must
        /// match a view registered as AttachmentsListView.
        /// </summary>
        public const string TalrefenAttachmentsListView = "LANBEREL.Talrefen.Module.Views.AttachmentsListView";

        public const string TalrefenTreeView = "LANBEREL.Talrefen.Module.Views.TalrefenTreeView";

        public const string TalrefenDocumentsListView = "LANBEREL.Talrefen.Module.Views.TalrefenDocumentsListView";

        public const string TalrefenFilterDocumentsListView = "LANBEREL.Talrefen.Module.Views.TalrefenFilterDocumentsListView";

        public const string TalrefenDocumentDetailsView = "LANBEREL.Talrefen.Module.Views.TalrefenDocumentDetailsView";

        public const string TalrefenCompanyEditView = "LANBEREL.Talrefen.Module.Views.TalrefenCompanyEditView";

        public const string TalrefenXmlDocumentView = "LANBEREL.Talrefen.Module.Views.TalrefenXmlDocumentView";
    }
}
