using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Edo.Module.Events
{
    /// <summary>
    /// Request to open the dialog of choosing a contracting party; the request shows the dialog,
    /// the dialog lists the parties routed to the sender connection, the action receives the chosen party.
    /// </summary>
    public class OpenChooseAgentHandler : CompositePresentationEvent<OpenChooseAgentHandler>
    {
        public UserDialogRequest DialogRequest { get; set; }

        public IConnection Connection { get; set; }

        public Action<IContractingParty> ChooseAction { get; set; }
    }

    /// <summary>
    /// A module node was selected in the navigation tree.
    /// </summary>
    public class TreeSelectedEvent : CompositePresentationEvent<ModuleType>
    {
    }
}
