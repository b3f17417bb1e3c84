/*
 * Parses a document stream into the ON_SCHFDOPPOK_1_995_02_05_01_05 Файл model when constructed.
 * FillConfirmation fills СведПолФайл of a Format.IZVPOL.Файл from its file id, the ИнфПок date,
 * the СодФХЖ4 name and number, and the given signatures.
 */
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml.Format.IZVPOL;
using Edo.Repository.Xml.Format.ON_SCHFDOPPOK_1_995_02_05_01_05;
using System.Collections.Generic;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    internal class SfactPok501Parser : IDocumentContentParser
    {
        private readonly Format.ON_SCHFDOPPOK_1_995_02_05_01_05.Файл _doc;

        public SfactPok501Parser(Stream documentStream)
        {
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.ON_SCHFDOPPOK_1_995_02_05_01_05.Файл>();
            // Deserialize throws InvalidOperationException when the XML does not fit the model, so
            // construction fails instead of leaving _doc unset.
            _doc = (Format.ON_SCHFDOPPOK_1_995_02_05_01_05.Файл)serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var conf = confirmationData.Документ.СвИзвПолуч;
            // ДанПолучДок is null when ИнфПок is absent. A null signsContents turns into a single
            // empty string rather than an empty array.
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
