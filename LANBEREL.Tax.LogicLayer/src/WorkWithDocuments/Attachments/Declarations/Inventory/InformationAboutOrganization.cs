/*
 * Participant that is an organization; it adds Kpp and FullName to the inherited Inn, all as
 * unchecked strings.
 */
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory
{
    [Serializable]
    public class InformationAboutOrganization : InformationAboutParticipant
    {
        private string _kpp;
        private string _fullName;

        public string Kpp
        {
            get { return _kpp; }
            set { _kpp = value; }
        }

        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }
    }
}
