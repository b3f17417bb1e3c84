using LANBEREL.OrgStructure.DAL.UoW;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.EntityFramework;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo
{
    #region IOrgStructureUoWService

    /// <summary>
    /// <see cref="IOrgStructureUoWService"/>.
    /// </summary>
    public class OrgStructureUoWDemoService : FixedIsolationLevelUnitOfWorkService, IOrgStructureUoWService
    {
        /// <summary>
        /// <see cref="OrgStructureUoWDemoService.OrgStructureUoWDemoService"/>.
        /// </summary>
        public OrgStructureUoWDemoService(IOrgStructureUoWFactory uowFactory) : base(uowFactory)
        {
        }
    }

    #endregion
}
