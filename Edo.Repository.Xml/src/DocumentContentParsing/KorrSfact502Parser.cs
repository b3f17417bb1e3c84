/*
 * Deserializes an ON_KORSFAKT_1_911_01_05_02_01 Файл into _doc when constructed. FillConfirmation
 * writes the IZVPOL Файл's СведПолФайл from _doc's ИдФайл, the СвКСчФ date and number with its
 * ИспрКСчФ values, and the signatures. Unlike the other parsers here, it creates the XmlSerializer
 * directly rather than through XmlSerializersFactory.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.ON_KORSFAKT_1_911_01_05_02_01;
using Edo.Repository.Xml.Format.IZVPOL;
using LANBEREL.Utility.Extensions;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    class KorrSfact502Parser : IDocumentContentParser
    {
        private readonly Format.ON_KORSFAKT_1_911_01_05_02_01.Файл _doc;

        public KorrSfact502Parser(Stream documentStream)
        {
            // Rewinds so parsing starts at the beginning, then rewinds again so the caller
            // receives the stream at offset 0.
            documentStream.Position = 0;
            var serializer = new XmlSerializer(typeof (Format.ON_KORSFAKT_1_911_01_05_02_01.Файл));
            _doc = (Format.ON_KORSFAKT_1_911_01_05_02_01.Файл) serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, System.Collections.Generic.IEnumerable<string> signsContents)
        {
            var confirmationBuyer = confirmationData.Документ.СвИзвПолуч;

            // ДанПолучДок depends on СвКСчФ rather than Документ, so Документ itself must be
            // non-null. НаимДок is always ИдФайл plus ".xml", for example "K9.xml". ДатаИспрКСФ
            // and НомИспрКСФ are taken from ИспрКСчФ through With.
            confirmationBuyer.СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл{
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.Документ.СвКСчФ.IsNotNull() ? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок(){
                    ДатаКСФ = _doc.Документ.СвКСчФ.ДатаКСчФ,
                    ДатаИспрКСФ = _doc.Документ.СвКСчФ.ИспрКСчФ.With(x => x.ДатаИспрКСчФ),
                    НомКСФ = _doc.Документ.СвКСчФ.НомерКСчФ,
                    НомИспрКСФ = _doc.Документ.СвКСчФ.ИспрКСчФ.With(x => x.НомИспрКСчФ),
                    НаимДок = string.Format("{0}.xml", _doc.ИдФайл)
                } : null,
                ЭЦППолФайл = signsContents != null
                    ? signsContents.ToArray()
                    : new[] {string.Empty}
            };
        }
    }
}
