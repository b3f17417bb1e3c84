/*
 * Module-wide layout constants, and the Prism region names this module adds to the shared set it
 * inherits from RegionsNames.
 */
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Fsrar.Module.Constants
{
    class ModuleConstants
    {
        public const double DocumentInListHeight = 60; //высота одного документа в списке    
    }

    class FsrarRegionNames : RegionsNames
    {
        /// <summary>
        /// The "fsrar:" prefix keeps these region names apart from the inherited shared names.
        /// </summary>
        public const string FSRAR_DOCUMENTS_FILTER_REGION = "fsrar:DocumentsFilterRegion";
        public const string FSRAR_DOCUMENT_CHECK_REGION = "fsrar:DocumentCheckRegion";
        public const string FSRAR_DIRTY_LIST_CHECK_REGION = "fsrar:DirtyListCheckRegion";
    }
}
