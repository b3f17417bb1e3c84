using System;
using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы запроса модулей, открытых для работы у организаций. Каждой запрошенной организации
    /// сразу отведён пустой список; подписчики (в фоновых потоках) добавляют в него свои модули.
    /// </summary>
    public class RequestCompaniesModulesEventArg
    {
        private readonly object _lock = new object();

        public RequestCompaniesModulesEventArg(IEnumerable<Guid> companiesIdentifiers)
        {
            CompaniesModules = new Dictionary<Guid, List<ModuleType>>();
            foreach (var identifier in companiesIdentifiers)
            {
                CompaniesModules[identifier] = new List<ModuleType>();
            }
        }

        /// <summary>
        /// Модули организаций (ключ - идентификатор организации)
        /// </summary>
        public Dictionary<Guid, List<ModuleType>> CompaniesModules { get; private set; }

        /// <summary>
        /// Добавить модуль организации
        /// </summary>
        public void AddModule(Guid companyIdentifier, ModuleType module)
        {
            lock (_lock)
            {
                CompaniesModules[companyIdentifier].Add(module);
            }
        }
    }
}
