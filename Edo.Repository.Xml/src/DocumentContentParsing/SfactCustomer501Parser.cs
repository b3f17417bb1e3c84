/*
 * Deserializes a document stream into the ON_NSCHFDOPPOK_1_997_02_05_01_01 Файл model at
 * construction. FillConfirmation writes its file id, the ИнфПок date and the СодФХЖ4 name and
 * number, with the given signatures, into СведПолФайл of a Format.IZVPOL.Файл.
 */
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml.Format.IZVPOL;
using Edo.Repository.Xml.Format.ON_NSCHFDOPPOK_1_997_02_05_01_01;
using System.Collections.Generic;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    internal class SfactCustomer501Parser : IDocumentContentParser
    {
        private readonly Format.ON_NSCHFDOPPOK_1_997_02_05_01_01.Файл _doc;

        public SfactCustomer501Parser(Stream documentStream)
        {
            // Position is reset to 0 before and after parsing, so earlier reads do not shift the
            // start and the caller gets the stream back rewound.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.ON_NSCHFDOPPOK_1_997_02_05_01_01.Файл>();
            _doc = (Format.ON_NSCHFDOPPOK_1_997_02_05_01_01.Файл)serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var conf = confirmationData.Документ.СвИзвПолуч;
            // When СодФХЖ4 is null the ?. chain yields null. НаимДок then falls back to ИдФайл
            // plus .xml, and НомДок is null because EmptyIfNull is skipped.
            conf.СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл
            {
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.ИнфПок.IsNotNull()
                    ? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок
                    {
                        ДатаДок = _doc.ИнфПок.ДатаИнфПок,
                        НаимДок = _doc.ИнфПок?.СодФХЖ4?.НаимДокОпрПр.NullIfEmpty() ?? string.Format("{0}.xml", _doc.ИдФайл),
                        НомДок = _doc.ИнфПок?.СодФХЖ4?.НомСчФИнфПр.EmptyIfNull()
                    }
                    : null,
                ЭЦППолФайл = signsContents != null ? signsContents.ToArray() : new[] { string.Empty }
            };
        }
    }
}
