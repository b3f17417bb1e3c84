using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights
{
    /// <summary>
    /// Выполняет конкретное действие объекта, если выполнены все предоставленные политики.
    /// Может переиспользоваться только по предоставлению нового конкретного действия
    /// и сопутствующих политик
    /// </summary>
    public class ExecutionRightsWrapper : IExecutionRightsWrapper, IExecuteWithRights
    {
        private List<Func<bool>> _simplePolicies;

        /// <summary>
        /// Конкретное действие объекта
        /// </summary>
        private Action _executedAction;

        public ExecutionRightsWrapper()
        {
            _simplePolicies = new List<Func<bool>>();
        }

        /// <summary>
        /// Every Execute call builds a fresh wrapper with an empty policy list, so policies never
        /// carry over from one action to the next.
        /// </summary>
        private ExecutionRightsWrapper(Action action) : this()
        {
            _executedAction = action;
        }

        /// <summary>
        /// Представление объекта, метод которого будет запущен
        /// </summary>
        public IExecuteWithRights Execute(Action action)
        {
            return new ExecutionRightsWrapper(action);
        }

        /// <summary>
        /// Метод, следующий за вызовом конкретного действия объекта. Добавляет политику,
        /// которая должна выполняться для запуска действия.
        /// </summary>
        /// <param name="policy">Право для указанного объекта</param>
        public IExecuteWithRights IfRight(Func<bool> policy)
        {
            // Policies run in the order they were added; All stops at the first one that returns
            // false, so later ones, and their notifications, are skipped.
            _simplePolicies.Add(policy);
            return this;
        }

        /// <summary>
        /// Запуск действия объекта с проверкой его прав
        /// </summary>
        public void Start()
        {
            // With no policies All returns true, so the action runs unconditionally. The policies
            // are still evaluated even when there is no action.
            bool mustExecAction = _simplePolicies.All(sp => sp());
            if (mustExecAction && _executedAction.IsNotNull())
            {
                _executedAction();
            }
        }
    }
}
