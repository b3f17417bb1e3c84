/*
 * Chooses how a registration number is found: pre-retirement request and response types and the
 * SIoZP, SIoVMR and SIoRUN types read it from the file name, while other types search the XML, so
 * each searcher uses only one of the two arguments.
 */
using System.Xml.Linq;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
    public class RegNumberSearcherFactory : IRegNumberSearcherFactory
    {
        public IRegNumberSearcher GetSearcher(PFRDocumentType docType, XElement documentXml, string fileName)
        {
            switch (docType)
            {
                case PFRDocumentType.PreRetirementRequest:
                case PFRDocumentType.PreRetirementResponse:
                    return new PreRetirementRegNumberSearcher(fileName);

                case PFRDocumentType.SIoZP:
                    return new SIoZPRegNumberSearcher(fileName);

                case PFRDocumentType.SIoVMR:
                    return new SIoVMRRegNumberSearcher(fileName);

                case PFRDocumentType.SIoRUN:
                    return new SIoRUNRegNumberSearcher(fileName);

                // Any document type not listed above, including enum members added later, falls
                // back to searching the XML.
                default:
                    return new RegNumberSearcher(documentXml);
            }
        }
    }
}
