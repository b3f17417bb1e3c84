/*
 * Parses a document stream into the ON_SCHFDOPPR_1_995_01_05_02_01 Файл model when constructed.
 * FillConfirmation fills СведПолФайл of a Format.IZVPOL.Файл from the file id, the Документ date,
 * name and СвСчФакт number, and the given signatures.
 */
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml.Format.IZVPOL;
using Edo.Repository.Xml.Format.ON_SCHFDOPPR_1_995_01_05_02_01;
using System.Collections.Generic;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    internal class SfactProd502Parser : IDocumentContentParser
    {
        private readonly Format.ON_SCHFDOPPR_1_995_01_05_02_01.Файл _doc;

        public SfactProd502Parser(Stream documentStream)
        {
            documentStream.Position = 0;
            // Deserialize throws InvalidOperationException on XML that does not match the model,
            // so a failed parse ends construction.
            var serializer = new XmlSerializersFactory().GetSerializer<Format.ON_SCHFDOPPR_1_995_01_05_02_01.Файл>();
            _doc = (Format.ON_SCHFDOPPR_1_995_01_05_02_01.Файл)serializer.Deserialize(documentStream);
            // Rewinds so the caller can reuse the stream after parsing.
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var conf = confirmationData.Документ.СвИзвПолуч;
            // Replaces any previous СведПолФайл. НомДок is null, not empty, when СвСчФакт is null,
            // because ?. skips EmptyIfNull. A null signsContents becomes one empty string.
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
