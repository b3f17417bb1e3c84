/*
 * Wraps an IDocument as a row for a choice list of UPD documents. The constructor reads number and
 * date once from the document content through the search-param engine. Sender and recipient names
 * are read from the document's related entities on each access.
 */
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Edo.FormInfrastructure.SearchParam;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.Module.Presenters
{
    public class UpdChooseAdapter
    {
        private readonly IDocument _document;

        public UpdChooseAdapter(IDocument doc, IEdoSearchParamEngineService searchParamEngine)
        {
            _document = doc;
            // The ?.ToString() turns a null parameter value into a null Number or Date instead of
            // throwing.
            Number = searchParamEngine.GetParamValue(doc.Content, TaxParamNames.DocNumber)?.ToString();
            Date = searchParamEngine.GetParamValue(doc.Content, TaxParamNames.DocDate)?.ToString();
        }

        public IDocument AdaptedItem { get { return _document; } }
        
        public string Date { get; }

        public string FromUser
        { get { return _document.Connection.Company.Title; } }

        public string Number { get; }

        public string ToUser
        {
            get
            {
                // Any law type other than Legal gives last, first and middle name joined by
                // spaces. A null part concatenates as an empty string and leaves its spaces, so
                // "Ivanov" with no first or middle name becomes "Ivanov  ".
                if (_document.AssociateContractingParty.LegalInfo.PartyLawType == LawType.Legal)
                    return _document.AssociateContractingParty.LegalInfo.OrganizationName;
                else
                    return _document.AssociateContractingParty.LegalInfo.LastName + " " 
                        + _document.AssociateContractingParty.LegalInfo.FirstName + " " 
                        + _document.AssociateContractingParty.LegalInfo.MiddleName;
            }
        }
    }
}
