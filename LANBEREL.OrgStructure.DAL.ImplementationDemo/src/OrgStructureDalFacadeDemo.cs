/*
 * Exposes the demo repository set through the data-access facade interface.
 */
using LANBEREL.OrgStructure.DAL.ImplementationDemo.Repositories;
using LANBEREL.OrgStructure.DAL.Repositories;

namespace LANBEREL.OrgStructure.DAL.ImplementationDemo
{
    #region IOrgStructureDalFacade

    /// <summary>
    /// <see cref="IOrgStructureDalFacade"/>.
    /// </summary>
    public class OrgStructureDalFacadeDemo : IOrgStructureDalFacade
    {
        /// <summary>
        /// <see cref="IOrgStructureDalFacade.Repositories"/>.
        /// </summary>
        public IRepositorySet Repositories
        {
            get
            {
                // Every read of Repositories builds a new RepositorySetDemo, so no repository
                // state carries over between reads.
                return new RepositorySetDemo();
            }
        }
    }

    #endregion
}
