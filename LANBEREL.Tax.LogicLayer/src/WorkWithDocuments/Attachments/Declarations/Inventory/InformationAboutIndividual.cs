/*
 * Participant that is an individual; its constructor creates an empty FIO, so Fio is never null
 * after construction.
 */
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory
{
    [Serializable]
    public class InformationAboutIndividual : InformationAboutParticipant
    {
        private FIO _fio;

        public FIO Fio
        {
            get { return _fio; }
            set { _fio = value; }
        }

        public InformationAboutIndividual()
        {
            Fio = new FIO();
        }
    }
}
