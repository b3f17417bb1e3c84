/*
 * Immutable holder for a short source ID, a target path and an optional grouping key, exposed
 * through IObjectiveReportingData.
 */
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.Services
{
    sealed class ObjectiveReportingData : IObjectiveReportingData
    {
        /// <summary>
        /// groupBy stays null when the caller gives no grouping key.
        /// </summary>
        public ObjectiveReportingData(short sourceID, string targetPath, string groupBy = null)
        {
            SourceID = sourceID;
            Path = targetPath;
            GroupBy = groupBy;
        }

        public short SourceID { get; private set; }
        public string Path { get; private set; }
        public string GroupBy { get; private set; }
    }
}
