/*
 * Deserializes a document stream into the ON_NSCHFDOPPR_1_997_01_05_01_03 Файл model once, at
 * construction. FillConfirmation copies the file id, the Документ date, name and СвСчФакт number,
 * and the given signatures into СведПолФайл of a Format.IZVPOL.Файл.
 */
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml.Format.IZVPOL;
using Edo.Repository.Xml.Format.ON_NSCHFDOPPR_1_997_01_05_01_03;
using System.Collections.Generic;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    internal class SfactSeller501Parser : IDocumentContentParser
    {
        private readonly Format.ON_NSCHFDOPPR_1_997_01_05_01_03.Файл _doc;

        public SfactSeller501Parser(Stream documentStream)
        {
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.ON_NSCHFDOPPR_1_997_01_05_01_03.Файл>();
            _doc = (Format.ON_NSCHFDOPPR_1_997_01_05_01_03.Файл)serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var conf = confirmationData.Документ.СвИзвПолуч;
            // ДанПолучДок stays null without Документ. If NullIfEmpty gives null, НаимДок becomes
            // ИдФайл plus .xml, so "C3" gives "C3.xml". НомДок is null when СвСчФакт is null.
            conf.СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл
            {
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.Документ.IsNotNull()
                    ? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок
                    {
                        ДатаДок = _doc.Документ.ДатаИнфПр,
                        НаимДок = _doc.Документ.НаимДокОпр.NullIfEmpty() ??
                                  string.Format("{0}.xml", _doc.ИдФайл),
                        НомДок = _doc.Документ.СвСчФакт?.НомерСчФ.EmptyIfNull()
                    }
                    : null,
                ЭЦППолФайл = signsContents != null ? signsContents.ToArray() : new[] { string.Empty }
            };
        }
    }
}
