/*
 * Links a participant's details of type T with the role that participant plays.
 */
using System;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory
{
    [Serializable]
    public class RequisitePerson<T> where T : InformationAboutParticipant, new()
    {
        private ParticipantTransactionRole _role;
        private T _informationAbout;
        
        public T InformationAbout
        {
            get { return _informationAbout; }
            set { _informationAbout = value; }
        }

        public ParticipantTransactionRole Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public RequisitePerson()
        {
            // The new() constraint on T lets this create empty details, so InformationAbout is set
            // as soon as the object exists.
            _informationAbout = new T();
        }
    }
}
