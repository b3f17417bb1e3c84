/*
 * Holds three delegates for opening a contractor card: one supplies the contractor, and two let
 * the handler register cancel and save callbacks.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события открытия карточки контрагента
    /// </summary>
    public class OpenContractorEventArg
    {
        public Func<IContractorInfo> GetContractorFunc { get; set; }

        public Action<Action> AddCancelAction { get; set; }

        public Action<Action> AddSaveAction { get; set; }
    }
}
