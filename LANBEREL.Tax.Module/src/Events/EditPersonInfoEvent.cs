/*
 * Prism event that is its own payload, carrying the requisites to edit and a Continuation action;
 * T must be an InformationAboutParticipant with a parameterless constructor.
 */
using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Opens a participant's requisites for editing.
    /// </summary>
    public class EditPersonInfoEvent<T> : CompositePresentationEvent<EditPersonInfoEvent<T>>
        where T : InformationAboutParticipant, new()
    {
        public RequisitePerson<T> RequisiteToEdit { get; set; }

        public Action Continuation { get; set; }
    }
}
