/*
 * Reads a document stream into the ON_NKORSCHFDOPPR_1_996_03_05_01_02 Файл model in the
 * constructor. FillConfirmation writes the file id, the Документ date and name, the СвКСчФ number
 * and the given signatures into СведПолФайл of a Format.IZVPOL.Файл.
 */
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml.Format.IZVPOL;
using Edo.Repository.Xml.Format.ON_NKORSCHFDOPPR_1_996_03_05_01_02;
using System.Collections.Generic;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    internal class SvedPol33_501 : IDocumentContentParser
    {
        private readonly Format.ON_NKORSCHFDOPPR_1_996_03_05_01_02.Файл _doc;

        public SvedPol33_501(Stream documentStream)
        {
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.ON_NKORSCHFDOPPR_1_996_03_05_01_02.Файл>();
            _doc = (Format.ON_NKORSCHFDOPPR_1_996_03_05_01_02.Файл)serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var conf = confirmationData.Документ.СвИзвПолуч;
            // The number comes from СвКСчФ, not СвСчФакт, and is null when СвКСчФ is null because
            // ?. skips EmptyIfNull. A null signsContents becomes a one-element array holding an
            // empty string.
            conf.СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл
            {
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.Документ.IsNotNull()
                    ? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок
                    {
                        ДатаДок = _doc.Документ.ДатаИнфПр,
                        НаимДок = _doc.Документ.НаимДокОпр.NullIfEmpty() ??
                                  string.Format("{0}.xml", _doc.ИдФайл),
                        НомДок = _doc.Документ.СвКСчФ?.НомерКСчФ.EmptyIfNull()
                    }
                    : null,
                ЭЦППолФайл = signsContents != null ? signsContents.ToArray() : new[] { string.Empty }
            };
        }
    }
}
