namespace LANBEREL.Talrefen.Module
{
    /// <summary>
    /// Represents Talrefen environment params name
    /// </summary>
    public enum ModuleEnvironmentParams
    {
        /// <summary>
        /// Represents reporting company id in business process env.
        /// </summary>
        ReportingCompany
    }
}
