/*
 * Deserializes a stream into the Файл model of the DP_TOVTORGPR_1_992_01_05_02_01 format, which
 * the factory picks for code 1175010 version 5.02. It then copies the model's file id, date,
 * document name and number, with the given signatures, into an IZVPOL confirmation. The
 * constructor must run before FillConfirmation.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_02_01;
using IZVPOL = Edo.Repository.Xml.Format.IZVPOL;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    class InvoiceSellerParser : IDocumentContentParser
    {
        private readonly Файл _doc;

        public InvoiceSellerParser(Stream documentStream)
        {
            // Rewound at both ends, so reading starts at the first byte and the caller gets the
            // stream back at its start.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Файл>();
            _doc = (Файл)serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        /// <summary>
        /// The path through СвДокПТПрКроме.СвДокПТПр to НаимДок and ИдентДок has no null checks, so
        /// it must exist. A blank name becomes "&lt;ИдФайл&gt;.xml"; for example, ИдФайл "F1" gives
        /// "F1.xml".
        /// </summary>
        public void FillConfirmation(IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var svIzvPoluch = confirmationData.Документ.СвИзвПолуч;
            svIzvPoluch.СведПолФайл = new IZVPOL.ФайлДокументСвИзвПолучСведПолФайл
            {
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.Документ.IsNotNull()
                    ? new IZVPOL.ФайлДокументСвИзвПолучСведПолФайлДанПолучДок
                        {
                            ДатаДок = _doc.Документ.ДатаИнфПр,
                            НаимДок =
                                (_doc.Документ.СвДокПТПрКроме.СвДокПТПр.НаимДок.НаимДокОпр.NullIfEmpty()) ??
                                string.Format("{0}.xml", _doc.ИдФайл),
                            НомДок = _doc.Документ.СвДокПТПрКроме.СвДокПТПр.ИдентДок.НомДокПТ
                        }
                    : null,
                ЭЦППолФайл = signsContents != null ? signsContents.ToArray() : new string[] {string.Empty}
            };
        }
    }
}
