/*
 * Serializable container that keeps organization participants and individual participants in two
 * separate lists, each holding RequisitePerson entries typed for that kind of participant.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments.Declarations.Inventory
{
    [Serializable]
    public class RequisitesPerson
    {
        private List<RequisitePerson<InformationAboutOrganization>> _requisitesOrg;
        private List<RequisitePerson<InformationAboutIndividual>> _requisitesIndividual;

        public List<RequisitePerson<InformationAboutIndividual>> RequisitesIndividual
        {
            get { return _requisitesIndividual; }
            set { _requisitesIndividual = value; }
        }

        public List<RequisitePerson<InformationAboutOrganization>> RequisitesOrg
        {
            get { return _requisitesOrg; }
            set { _requisitesOrg = value; }
        }

        /// <summary>
        /// Both lists start out empty rather than null, so callers can add to them right away; the
        /// setters can still replace either list, including with null.
        /// </summary>
        public RequisitesPerson()
        {
            _requisitesOrg = new List<RequisitePerson<InformationAboutOrganization>>();
            _requisitesIndividual = new List<RequisitePerson<InformationAboutIndividual>>();
        }
    }
}
