/*
 * Deserializes a document stream into the ON_SCHFDOPPR_1_995_01_05_01_05 Файл model at
 * construction. FillConfirmation writes the file id, the Документ date, name and СвСчФакт number,
 * and the given signatures into СведПолФайл of a Format.IZVPOL.Файл.
 */
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml.Format.IZVPOL;
using Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_01_05;
using System.Collections.Generic;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    internal class SfactProd501Parser : IDocumentContentParser
    {
        private readonly Format.ON_SCHFDOPPR_1_995_01_05_01_05.Файл _doc;

        public SfactProd501Parser(Stream documentStream)
        {
            // Reset to 0 so parsing ignores earlier reads; the reset after Deserialize hands the
            // stream back rewound.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.ON_SCHFDOPPR_1_995_01_05_01_05.Файл>();
            _doc = (Format.ON_SCHFDOPPR_1_995_01_05_01_05.Файл)serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var conf = confirmationData.Документ.СвИзвПолуч;
            // ДанПолучДок is null without Документ. When СвСчФакт is null, ?. short-circuits past
            // EmptyIfNull and НомДок is null. An empty НаимДокОпр can fall back to ИдФайл plus
            // .xml.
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
