using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Результат запроса компании (или представляемых)
    /// </summary>
    public class RepresentativeCompany
    {
        /// <summary>
        /// Stores the given sequence as passed, without copying or null checks, so an empty or null
        /// list of represented companies reaches callers unchanged.
        /// </summary>
        public RepresentativeCompany(ICompany source, IEnumerable<ICompany> representeds, bool hasErrors)
        {
            Self = source;
            Representeds = representeds;
            HasErrors = hasErrors;
        }

        /// <summary>
        /// Сама компания
        /// </summary>
        public ICompany Self { get; private set; }

        /// <summary>
        /// Находятся ли представляемые организации в ошибочном состоянии
        /// </summary>
        public bool HasErrors { get; set; }

        /// <summary>
        /// Перечень представляемых
        /// </summary>
        public IEnumerable<ICompany> Representeds { get; private set; }
    }
}
