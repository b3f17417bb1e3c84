/*
 * Lets the user choose a contractor from a list of adapters. SelectedContractingPartyAdapter holds
 * the choice, and the dialog can signal when it may close.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using System.Collections.Generic;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Представляет точку входа в функциональность выбора контрагента-доверителя
    /// </summary>
    public interface IChooseAgentDialogModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        ContractorAdapter SelectedContractingPartyAdapter { get; }

        IEnumerable<ContractorAdapter> ContractingPartiesAdapter { get; }
    }
}
