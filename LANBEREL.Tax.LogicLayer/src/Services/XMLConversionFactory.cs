/*
 * Chooses the converter that turns a demand into an answer according to the demand's format
 * version, checking the highest threshold first.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Конвертер требования (ТРНДС) в ответ на него (ОТТРНДС 5.02) по версии формата требования.
    /// </summary>
    public class XMLConversionFactory : IXMLConversionFactory
    {
        public IXmlConversion GetTrndsToOttrndsConversion(IDocument trndsDocument, IDataAnswerForInventory dataAnswer = null)
        {
            // Any version from 5.05 up, later ones included, uses the 5.05 converter; versions
            // from 5.04 up to 5.05 use the 5.04 one.
            if (trndsDocument.Version >= 5.05m)
                return new Trnds505ToOttrnds502Conversion(dataAnswer);
            if (trndsDocument.Version >= 5.04m)
                return new Trnds504ToOttrnds502Conversion(dataAnswer);
            if (trndsDocument.Version >= 5.03m)
                return new Trnds503ToOttrnds502Conversion(dataAnswer);
            // Versions below 5.03 use the 5.01 converter, which does not receive the user's answer
            // data.
            return new Trnds501ToOttrnds502Conversion();
        }
    }
}
