/*
 * Gives callers access to the org-structure repositories through the facade interface.
 */
using LANBEREL.OrgStructure.DAL.Repositories;
using LANBEREL.OrgStructure.DAL.Implementation.Repositories;

namespace LANBEREL.OrgStructure.DAL.Implementation
{
    public class OrgStructureDalFacade : IOrgStructureDalFacade
    {
        #region Constructor

        public OrgStructureDalFacade()
        {
        }

        #endregion

        public IRepositorySet Repositories
        {
            // Each read builds a new RepositorySet, so two reads never share a repository set
            // instance.
            get { return new RepositorySet(); }
        }
    }
}
