using LANBEREL.Repository.Constants;

namespace LANBEREL.OrgStructure.Module.Constants
{
    /// <summary>
    /// Navigation targets take the full type name of the view as the view name.
    /// </summary>
    public class ViewNames : CommonViewNames
    {
        /// <summary>
        /// The personal data worker view
        /// </summary>
        public static readonly string PersonalDataWorkerView = "LANBEREL.OrgStructure.Module.Views.PersonalDataWorkerView";
        /// <summary>
        /// The staff data worker view
        /// </summary>
        public static readonly string StaffDataWorkerView = "LANBEREL.OrgStructure.Module.Views.StaffDataWorkerView";
    }

    /// <summary>
    /// Region names are shared with the markup that declares these regions; WorkerViewModel removes
    /// them by these names when the form closes.
    /// </summary>
    public static class OrgStructureRegionsNames
    {
        /// <summary>
        /// The org personal data worker region
        /// </summary>
        public const string ORG_PERSONAL_DATA_WORKER_REGION = "org:PersonalDataWorkerRegion";
        /// <summary>
        /// The org staff data worker region
        /// </summary>
        public const string ORG_STAFF_DATA_WORKER_REGION = "org:StaffDataWorkerRegion";
    }
}
