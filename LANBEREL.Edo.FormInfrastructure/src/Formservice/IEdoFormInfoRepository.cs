using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Edo.FormInfrastructure.Formservice
{
    /// <summary>
    ///     Репозиторий данных о формах ЭОК.
    /// </summary>
    public interface IEdoFormInfoRepository : IFormInfoRepository<IFormInfo, IEdoReportingInfo>
    {
    }
}
