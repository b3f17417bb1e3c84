/*
 * Prism event that is its own payload: Requisite holds a participant's requisites for type T, and
 * Continuation carries an action along with them.
 */
using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// A participant's requisites taken from the chosen contractor.
    /// </summary>
    public class AddPersonInfoFromContractorEvent<T> : CompositePresentationEvent<AddPersonInfoFromContractorEvent<T>>
        where T : InformationAboutParticipant, new()
    {
        public RequisitePerson<T> Requisite { get; set; }

        public Action Continuation { get; set; }
    }
}
