/*
 * Deserializes a document stream into the ON_SFAKT_1_897_01_05_02_01 Файл model once, at
 * construction. FillConfirmation then copies its file id, invoice date, number and correction
 * data, plus the given signatures, into the СведПолФайл node of a Format.IZVPOL.Файл.
 */
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml.Format.IZVPOL;
using Edo.Repository.Xml.Format.ON_SFAKT_1_897_01_05_02_01;
using System.Collections.Generic;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    internal class Sfact502Parser : IDocumentContentParser
    {
        private readonly Format.ON_SFAKT_1_897_01_05_02_01.Файл _doc;

        public Sfact502Parser(Stream documentStream)
        {
            // Rewinds before reading so that a stream already consumed elsewhere is parsed from
            // its start.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.ON_SFAKT_1_897_01_05_02_01.Файл>();
            _doc = (Format.ON_SFAKT_1_897_01_05_02_01.Файл)serializer.Deserialize(documentStream);
            // Rewinds again so the caller can reread the stream.
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var conf = confirmationData.Документ.СвИзвПолуч;
            // Each call replaces any earlier СведПолФайл. ДанПолучДок stays null without СвСчФакт.
            // НаимДок is ИдФайл plus .xml, so an ИдФайл of "A1" yields "A1.xml". A null
            // signsContents becomes a one-element array holding an empty string.
            conf.СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл
            {
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.Документ.СвСчФакт.IsNotNull()
                    ? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок
                    {
                        ДатаДок = _doc.Документ.СвСчФакт.ДатаСчФ,
                        ДатаИспрСФ = _doc.Документ.СвСчФакт.ИспрСчФ.With(x => x.ДатаИспрСчФ),
                        НомДок = _doc.Документ.СвСчФакт.НомерСчФ,
                        НомИспрСФ = _doc.Документ.СвСчФакт.ИспрСчФ.With(x => x.НомИспрСчФ),
                        НаимДок = string.Format("{0}.xml", _doc.ИдФайл)
                    }
                    : null,
                ЭЦППолФайл = signsContents != null ? signsContents.ToArray() : new[] { string.Empty }
            };
        }
    }
}
