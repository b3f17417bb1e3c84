/*
 * Builds an XML request from a transition assessment by filling the ПРХУСН section of a new
 * SR_ZPRUSN_1_036_01_05_02_01 object. It serializes that object with XmlSerializer into a memory
 * stream and returns the stream.
 */
using System.IO;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Entities.SR_ZPRUSN_1_036_01_05_02_01;

namespace FinancialAnalysis.LogicLayer.USN
{
    public class UsnRequestConverter
    {
        public Stream ConvertToXml(ИВозможностьПереходаНаУСН переход)
        {
            var request = new SR_ZPRUSN_1_036_01_05_02_01();
            var le = request.Документ.ПРХУСН;
            // The transition year is one more than the filing year, so Год 7 gives ГодПерех "8"
            // and ГодПодач "7".
            le.ГодПерех = (переход.Год + 1).ToString();
            le.ГодПодач = переход.Год.ToString();
            le.Доход9М = переход.ПоДоходу9Мес.Факт.ToString();
            le.ОстСтОснСр = переход.ПоОстаточнойСтоимости.Факт.ToString();

            var ser = new XmlSerializer(typeof(SR_ZPRUSN_1_036_01_05_02_01));
            var ms = new MemoryStream();
            ser.Serialize(ms, request);
            // Rewinds the stream so the caller reads the XML from the start; the caller owns the
            // stream and must dispose it.
            ms.Position = 0;
            return ms;
        }
    }
}
