/*
 * Abstract serializable base for participant details that holds the Inn shared by organizations
 * and individuals.
 */
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory
{
    [Serializable]
    public abstract class InformationAboutParticipant
    {
        private string _inn;

        public string Inn
        {
            get { return _inn; }
            set { _inn = value; }
        }
    }
}
