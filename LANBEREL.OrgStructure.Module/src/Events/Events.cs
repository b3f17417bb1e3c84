using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.OrgStructure.DAL.Entities;
using System.Collections.Generic;

namespace LANBEREL.OrgStructure.Module.Events
{
    /// <summary>
    /// Аргумент события выбора вкладки для отображения - передаёт в регион вкладки информацию о выбранном работнике
    /// </summary>
    internal class SelectWorkerTabsEventArg
    {
        /// <summary>
        /// Gets or sets the worker.
        /// </summary>
        /// <value>The worker.</value>
        public IWorker Worker { get; set; }
        /// <summary>
        /// Gets or sets for company.
        /// </summary>
        /// <value>For company.</value>
        public ICompany ForCompany { get; set; }
        /// <summary>
        /// Gets or sets the actual divisions.
        /// </summary>
        /// <value>The actual divisions.</value>
        public IEnumerable<IDivision> ActualDivisions { get; set; }
    }

    /// <summary>
    /// Содержит флаг о валидности работника
    /// </summary>
    internal class ValidateWorkerEventArg
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ValidateWorkerEventArg"/> is valid.
        /// </summary>
        /// <value><c>true</c> if valid; otherwise, <c>false</c>.</value>
        public bool IsValid { get; set; }
    }

    /// <summary>
    /// Аргумент события вызова формы работника для создания или редактирования
    /// </summary>
    public class OpenWorkerEventArg
    {
        /// <summary>
        /// Gets or sets the worker.
        /// </summary>
        /// <value>The worker.</value>
        public IWorker Worker { get; set; }
        /// <summary>
        /// Gets or sets for company.
        /// </summary>
        /// <value>For company.</value>
        public ICompany ForCompany { get; set; }
    }

    /// <summary>
    /// Событие закрытия формы работника
    /// </summary>
    internal class OnWorkerCloseEvent : CompositePresentationEvent<System.EventArgs>
    {

    }

    /// <summary>
    /// Событие обновления подразделений
    /// </summary>
    internal class UpdateDivisionsEvent : CompositePresentationEvent<UpdateDivisionsEvent>
    {
        /// <summary>
        /// Gets or sets the divisions.
        /// </summary>
        /// <value>The divisions.</value>
        public IEnumerable<IDivision> Divisions { get; set; }
    }

    /// <summary>
    /// Событие обновления работников
    /// </summary>
    internal class UpdateWorkersEvent : CompositePresentationEvent<UpdateWorkersEvent>
    {
        /// <summary>
        /// Gets or sets the workers.
        /// </summary>
        /// <value>The workers.</value>
        public IEnumerable<IWorker> Workers { get; set; }
    }

    /// <summary>
    /// Событие выбора вкладки для отображения - передаёт в регион вкладки информацию о выбранном работнике
    /// </summary>
    internal class SelectWorkerTabsEvent : CompositePresentationEvent<SelectWorkerTabsEventArg>
    {

    }

    /// <summary>
    /// Событие вызова формы работника для создания или редактирования
    /// </summary>
    internal class OpenWorkerEvent : CompositePresentationEvent<OpenWorkerEventArg>
    {

    }

    /// <summary>
    /// Событие валидации работника
    /// </summary>
    internal class ValidateWorkerEvent : CompositePresentationEvent<ValidateWorkerEventArg>
    {

    }

}
