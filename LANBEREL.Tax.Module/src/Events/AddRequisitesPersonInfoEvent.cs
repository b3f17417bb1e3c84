using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Starts adding a new participant to the given requisites list.
    /// </summary>
    public class AddRequisitesPersonInfoEvent : CompositePresentationEvent<AddRequisitesPersonInfoEvent>
    {
        public RequisitesPerson Requisites { get; set; }

        public Action Continuation { get; set; }
    }
}
