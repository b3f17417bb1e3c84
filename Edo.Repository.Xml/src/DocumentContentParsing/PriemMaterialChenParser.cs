/*
 * Parses a DP_PRIRASXPRIN_1_994_01_05_01_02 Файл from a stream into _doc at construction.
 * FillConfirmation then fills the IZVPOL Файл's СведПолФайл from ИдФайл, ДатаИнфПок, НаимДокОпр,
 * the ИдентДокПР number and the signatures. The class is declared public, while the other parsers
 * here default to internal.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.DP_PRIRASXPRIN_1_994_01_05_01_02;
using Edo.Repository.Xml.Format.IZVPOL;
using LANBEREL.Utility.Extensions;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    public class PriemMaterialChenParser : IDocumentContentParser
    {
        private readonly Format.DP_PRIRASXPRIN_1_994_01_05_01_02.Файл _doc;

        public PriemMaterialChenParser(Stream documentStream)
        {
            // Rewinding before and after Deserialize lets parsing ignore earlier reads and leaves
            // the stream reread-ready. A non-seekable stream throws here.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.DP_PRIRASXPRIN_1_994_01_05_01_02.Файл>();
            _doc = (Format.DP_PRIRASXPRIN_1_994_01_05_01_02.Файл) serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, System.Collections.Generic.IEnumerable<string> signsContents)
        {
            var confirmationBuyer = confirmationData.Документ.СвИзвПолуч;

            // A null Документ makes ДанПолучДок null. Otherwise, an empty or null НаимДокОпр
            // becomes ИдФайл plus ".xml". A null signsContents gives ЭЦППолФайл a single empty
            // string.
            confirmationBuyer.СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл{
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.Документ.IsNotNull() ? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок(){
                    ДатаДок = _doc.Документ.ДатаИнфПок,
                    НаимДок = _doc.Документ.НаимДокОпр.NullIfEmpty() ?? string.Format("{0}.xml", _doc.ИдФайл),
                    НомДок = _doc.Документ.ИдентДокПР.НомДокПР.EmptyIfNull()
                } : null,
                ЭЦППолФайл = signsContents != null
                    ? signsContents.ToArray()
                    : new[] {string.Empty}
            };
        }
    }
}
