using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Common;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события запроса активных модулей для организации
    /// </summary>
    public class RequestActiveModulesForCompanyEventArgs
    {
        /// <summary>
        /// Entries are unique by ModuleType and kept sorted by ByPriorityComparer. Because the list
        /// is replaced on each add, references to ActiveModules taken earlier can go stale.
        /// </summary>
        private List<ModuleReportingInfo> _activeModules;

        public RequestActiveModulesForCompanyEventArgs(ICompany company)
        {
            Company = company;
            _activeModules = new List<ModuleReportingInfo>();
        }

        /// <summary>
        /// Активные модули
        /// </summary>
        public IEnumerable<ModuleReportingInfo> ActiveModules { get { return _activeModules; } }

        /// <summary>
        /// Организация
        /// </summary>
        public ICompany Company { get; private set; }

        /// <summary>
        /// Добавление информации об модуле отчетности
        /// </summary>
        /// <param name="moduleInfo">Модуль</param>
        public void AddModuleInfo(ModuleReportingInfo moduleInfo)
        {
            // The first entry for a module type wins. A later entry with different Can* flags is
            // dropped silently.
            if (_activeModules.All(m => m.ModuleType != moduleInfo.ModuleType))
            {
                _activeModules.Add(moduleInfo);
                // The whole list is sorted again after every insert. This keeps it ordered for
                // readers at any point, at a cost of n log n per add.
                _activeModules = _activeModules
                    .OrderBy<ModuleReportingInfo, ModuleType>(_activeModule => _activeModule.ModuleType, new ByPriorityComparer<ModuleType>()).ToList();
            }
        }
    }

    /// <summary>
    /// Информация об модуле отчетности
    /// </summary>
    public class ModuleReportingInfo
    {
        public ModuleReportingInfo(ModuleType moduleType, bool canSendClarification, bool canSendVerificationRequest)
        {
            ModuleType = moduleType;
            CanSendClarification = canSendClarification;
            CanSendVerificationRequest = canSendVerificationRequest;
        }

        /// <summary>
        /// Тип отчетности
        /// </summary>
        public ModuleType ModuleType { get; private set; }
        /// <summary>
        /// Разрешена отправка советующего документа
        /// </summary>
        public bool CanSendClarification { get; private set; }

        /// <summary>
        /// Разрешена отправка запроса на подтверждение
        /// </summary>
        public bool CanSendVerificationRequest { get; private set; }
    }
}
