/*
 * Request argument that handlers fill with company identifiers, optionally limited to one module;
 * the identifier list is created empty here and is never replaced.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    public class CompaniesWithNotReceivedMessagesRequestEventArg
    {
        public CompaniesWithNotReceivedMessagesRequestEventArg()
        {
            CompaniesIdentifiers = new List<Guid>();
        }

        /// <summary>
        /// Only the reference is read-only: handlers add identifiers to this list, and duplicates
        /// are not filtered.
        /// </summary>
        public List<Guid> CompaniesIdentifiers { get; private set; }

        /// <summary>
        /// Модуль, для которого необходимо загрузить статусы
        /// </summary>
        public ModuleType? TargetModule { get; set; }
    }
}
