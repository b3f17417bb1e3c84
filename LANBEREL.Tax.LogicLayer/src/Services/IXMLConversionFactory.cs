/*
 * Gets the Trnds-to-Ottrnds XML conversion for a document, optionally fed with inventory answer
 * data.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;


namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IXMLConversionFactory
    {
        IXmlConversion GetTrndsToOttrndsConversion(IDocument trndsDocument, IDataAnswerForInventory dataAnswer = null);
    }
}
