using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    /// <summary>
    /// Спецификации для подключений
    /// </summary>
    public class ConnectionSpecificationsSet : IConnectionSpecificationsSet
    {
        /// <summary>
        /// Состояния приложения
        /// </summary>
        protected IApplicationDataState _appState;

        /// <summary>
        /// The application state is kept so that each access to IsAvailable reads it at query time.
        /// </summary>
        public ConnectionSpecificationsSet(IApplicationDataState appState)
        {
            _appState = appState;
        }

        #region IConnectionSpecificationsSet Members
        /// <summary>
        /// Все подключения доступные для текущего пользователя
        /// </summary>
        public ISpecification<IConnection> AllAvailableConnections
        {
            get
            {
                // Every connection, narrowed to those the current user may see.
                return new GetAllSpecification<IConnection>().And(IsAvailable);
            }
        }

        /// <summary>
        /// Для организации
        /// </summary>
        public ISpecification<IConnection> ForCompany(ICompany company)
        {
            // Matches by company Identifier only, not by object reference.
            return new ForCompanySpecification(company);
        }

        /// <summary>
        /// Подключение по идентификатору
        /// </summary>
        public ISpecification<IConnection> ById(Guid id)
        {
            // Selects a single connection by its identifier, with no check on what the current
            // user may see.
            return new GetByIDSpecification<IConnection>(id);
        }

        /// <summary>
        /// Доступных компаний которые не в архиве
        /// </summary>
        public ISpecification<IConnection> ForNotArchiveAvailableCompany
        {
            // Keeps only connections whose company is not archived and which the current user may
            // see.
            get { return new ForNotArchiveCompany().And(IsAvailable); }
        }

        /// <summary>
        /// Подключения доступные для текущего пользователя, имеющие, ограниченный режим работы
        /// </summary>
        public ISpecification<IConnection> AllAvailableWithLimitedMode
        {
            get
            {
                // Limited work mode combined with the current user's restriction.
                return new AllWithLimitedMode().And(IsAvailable);
            }
        }
       
        /// <summary>
        /// Подключения доступные для текущего пользователя, с сертификатом руководителя от Ростелекома
        /// </summary>
        public ISpecification<IConnection> AllAvailableWithLorviTecCert
        {
            get
            {
                // Certificate issuer check combined with the current user's restriction.
                return new AllWithLorviTecCert().And(IsAvailable);
            }
        }
        
        /// <summary>
        /// Unlike the other sets, this one does not apply the current user's restriction.
        /// </summary>
        public ISpecification<IConnection> WithAllowSync
        {
            get { return new WithAllowSync(); }
        }
        /// <summary>
        /// Builds a new specification on each access, so current restrictions are read every time.
        /// </summary>
        protected ISpecification<IConnection> IsAvailable
        {
            get
            {
                return new GetAvailableForCurrentUserSpecification(_appState);
            }
        }
      
        #endregion
    }
}
