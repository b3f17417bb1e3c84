/*
 * Reads an ON_KORSCHFDOPPOK_1_996_02_05_01_03 Файл from a stream into _doc at construction.
 * FillConfirmation later fills the IZVPOL Файл's СведПолФайл from _doc's ИдФайл, its ИнфПок
 * section and the given signatures. ДанПолучДок is set only when ИнфПок is present.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.ON_KORSCHFDOPPOK_1_996_02_05_01_03;
using Edo.Repository.Xml.Format.IZVPOL;
using LANBEREL.Utility.Extensions;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    class KorSfactPok501Parser : IDocumentContentParser
    {
        private readonly Format.ON_KORSCHFDOPPOK_1_996_02_05_01_03.Файл _doc;

        public KorSfactPok501Parser(Stream documentStream)
        {
            // Rewinds so Deserialize sees the whole document, then rewinds again so the caller
            // gets the stream back at its start.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.ON_KORSCHFDOPPOK_1_996_02_05_01_03.Файл>();
            _doc = (Format.ON_KORSCHFDOPPOK_1_996_02_05_01_03.Файл) serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, System.Collections.Generic.IEnumerable<string> signsContents)
        {
            var confirmationBuyer = confirmationData.Документ.СвИзвПолуч;

            // If ИнфПок is present but СодФХЖ4 is missing, НаимДок falls back to ИдФайл plus
            // ".xml", and НомДок is null because ?. skips EmptyIfNull. Without ИнфПок, ДанПолучДок
            // is null.
            confirmationBuyer.СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл{
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.ИнфПок.IsNotNull() ? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок(){
                    ДатаДок = _doc.ИнфПок.ДатаИнфПок,
                    НаимДок = _doc.ИнфПок?.СодФХЖ4?.НаимДокОпрПр.NullIfEmpty() ?? string.Format("{0}.xml", _doc.ИдФайл),
                    НомДок = _doc.ИнфПок?.СодФХЖ4?.НомДокИнфПр.EmptyIfNull()
                } : null,
                ЭЦППолФайл = signsContents != null
                    ? signsContents.ToArray()
                    : new[] {string.Empty}
            };
        }
    }
}
