using System;
using System.Collections.Generic;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.CalviNia.DAL.Builders;
using LANBEREL.CalviNia.DAL.Includes;
using LANBEREL.CalviNia.DAL.QueryObjects;


namespace LANBEREL.CalviNia.DAL.Repositories
{
    /// <summary>
    /// Connection repository with queries driven by CalviNiaConnectionQueryParam.
    /// </summary>
    public interface IConnectionRepository: IQueryObjectRepository<IConnection, IConnectionBuilder, CalviNiaConnectionQueryParam>
    {
        /// <summary>
        /// Отфильтровать коллекцию компаний по тем, у которых есть подключения
        /// </summary>
        /// <param name="companiesIdentifiers">Коллекция компаний для фильтрации</param>
        /// <returns>Коллекция компаний имеющих подключения</returns>
        IEnumerable<Guid> FilterCompaniesByExistConnections(IEnumerable<Guid> companiesIdentifiers);
    }
}
