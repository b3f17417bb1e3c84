/*
 * Builds unit-of-work instances backed by the Entity Framework model OrgStructureDBEntities. It
 * does this by handing creation to a generic factory that is configured once in the constructor.
 */
namespace LANBEREL.OrgStructure.DAL.ImplementationDemo
{
    #region IOrgStructureUoWFactory

    /// <summary>
    /// <see cref="IOrgStructureUoWFactory"/>.
    /// </summary>
    public class OrgStructureUoWFactory : IOrgStructureUoWFactory
    {
        private UnitOfWork.EntityFramework.EFUnitOfWorkFactory<EntityDataModel.OrgStructureDBEntities> _entityFactory;

        /// <summary>
        /// Ctor.
        /// </summary>
        public OrgStructureUoWFactory()
        {
            // The provider delegate creates a new OrgStructureDBEntities each time it is invoked;
            // the generic factory decides when to invoke it.
            this._entityFactory = 
                new UnitOfWork.EntityFramework.EFUnitOfWorkFactory<EntityDataModel.OrgStructureDBEntities>()
                    .SetDataContextProvider(() => new EntityDataModel.OrgStructureDBEntities());
        }

        /// <summary>
        /// <see cref="IOrgStructureUoWFactory.Create"/>.
        /// </summary>
        public UnitOfWork.IUnitOfWork Create()
        {
            // Relies on the provider registered in the constructor having been set.
            return this._entityFactory.Create();
        }
    }

    #endregion
}
