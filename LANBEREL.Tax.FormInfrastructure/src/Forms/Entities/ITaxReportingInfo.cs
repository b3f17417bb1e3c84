using LANBEREL.Repository.Entities;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Entities
{
    /// <summary>
    /// Reporting entry of the tax forms configuration.
    /// </summary>
    public interface ITaxReportingInfo : IReportingInfo
    {
        /// <summary>
        /// Form code (КНД) that the forms of this entry take.
        /// </summary>
        string Knd { get; }
    }
}
