using System;
using System.Collections.Generic;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructureInteraction.Entities;

namespace LANBEREL.OrgStructureInteraction
{
    /// <summary>
    /// Справочник работников
    /// </summary>
    public interface IWorkersDictionary
    {
        /// <summary>
        /// Получить коротую информацию о работниках компании
        /// </summary>
        IEnumerable<IShortWorkerInfo> GetWorkersShortInfo(string companyInn);
        /// <summary>
        /// Получить полную информацию о работниках компании
        /// </summary>
        IEnumerable<IWorkerInfo> GetWorkersInfo(WorkersDictionaryQueryParam queryParam);
        /// <summary>
        /// Создать сотрудника в подчиненной компании
        /// </summary>
        /// <param name="workerInfo">информация о сотруднике</param>
        /// <param name="company">подчиненная компания</param>
        Guid AddNewWorker(IWorkerInfo workerInfo, ICompany company);
        /// <summary>
        /// Обновить информацию о сотруднике
        /// </summary>
        void UpdateWorker(IWorkerInfo workerInfo);
    }
}
