using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.FormInfrastructure.Forms
{
    /// <summary>
    /// Form descriptions and reporting entries read from the tax forms configuration.
    /// </summary>
    public interface IFactorySchemaInfo : IFormInfoRepository<IFormInfo, ITaxReportingInfo>
    {
    }
}
