/*
 * Maps an activity area between its business object and its row, copying the identifier (Guid
 * text), Kpp and name. The optional address is handed to an injected address mapper. When writing,
 * the address row is created, updated or removed so that it matches the business object.
 */
using System;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Implementation.DataContext;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.UnitOfWork;
using ActivityArea = LANBEREL.Fsrar.DAL.Implementation.DataContext.ActivityArea;

namespace LANBEREL.Fsrar.DAL.Implementation.Mappers
{
    internal class ActivityAreaMapper : LinqToSqlMapper<IActivityArea, ActivityArea, FsrarDataContext>
    {
        protected IRepositoryMapper<IAddress, Address> _addressMapper;

        public ActivityAreaMapper(IRepositoryMapper<IAddress, Address> addressMapper, FsrarDataContext context)
            :base(context)
        {
            _addressMapper = addressMapper;
        }

        public override void MapBusinesToStorage(IActivityArea bEntity, ActivityArea sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Kpp = bEntity.Kpp;
            sEntity.Name = bEntity.Name;
            
            if (bEntity.Address != null)
            {
                // A new Address row is made only when none is attached; an existing one is updated
                // in place.
                if (sEntity.Address == null)
                    sEntity.Address = new DataContext.Address();
                _addressMapper.MapBusinesToStorage(bEntity.Address, sEntity.Address);
            }
            else
            {
                if (sEntity.Address != null)
                {
                    // The business object no longer has an address, so the old row is queued for
                    // deletion on the next submit and detached from the area.
                    DataContext.Addresses.DeleteOnSubmit(sEntity.Address);
                    sEntity.Address = null;
                }
            }
        }

        public override void MapStorageToBusines(DataContext.ActivityArea sEntity, IActivityArea bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.Kpp = sEntity.Kpp;
            bEntity.Name = sEntity.Name;

            // With no stored address, the business object's Address is left as it was; otherwise
            // one is created first so that the address mapper has a target.
            if (sEntity.Address != null)
            {
                bEntity.CreateAddress();
                _addressMapper.MapStorageToBusines(sEntity.Address, bEntity.Address);
            }
        }

        public override IActivityArea MapStorageToBusines(DataContext.ActivityArea sEntity)
        {
            IActivityArea o = new ActivityAreaEntity();
            MapStorageToBusines(sEntity, o);
            return o;
        }
    }
}
