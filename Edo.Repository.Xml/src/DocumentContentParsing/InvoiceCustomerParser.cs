/*
 * Deserializes a stream into the Файл model of the DP_TOVTORGPOK_1_992_02_05_02_01 format. It then
 * copies the model's file id, date, document name and number, together with the given signatures,
 * into an IZVPOL confirmation. FillConfirmation reads only the model the constructor built.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using Edo.Repository.Xml.Format.DP_TOVTORGPOK_1_992_02_05_02_01;
using IZVPOL = Edo.Repository.Xml.Format.IZVPOL;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    class InvoiceCustomerParser : IDocumentContentParser
    {
        private readonly Файл _doc;

        public InvoiceCustomerParser(Stream documentStream)
        {
            // The stream is rewound before and after reading, so earlier lookups don't matter and
            // the caller gets the stream back at its start; it must be seekable.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Файл>();
            _doc = (Файл)serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        /// <summary>
        /// The null-conditionals mean that a missing СодФХЖ4 skips EmptyIfNull as well, which
        /// leaves НомДок null, while the name falls back to "&lt;ИдФайл&gt;.xml".
        /// </summary>
        public void FillConfirmation(Edo.Repository.Xml.Format.IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            var svIzvPoluch = confirmationData.Документ.СвИзвПолуч;
            svIzvPoluch.СведПолФайл = new IZVPOL.ФайлДокументСвИзвПолучСведПолФайл
            {
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.Документ.IsNotNull()
                    ? new IZVPOL.ФайлДокументСвИзвПолучСведПолФайлДанПолучДок
                    {
                        ДатаДок = _doc.Документ.ДатаИнфПок,
                        НаимДок = (_doc.Документ?.СодФХЖ4?.НаимДокОпрПр.NullIfEmpty()) ?? string.Format("{0}.xml", _doc.ИдФайл),
                        НомДок = _doc.Документ?.СодФХЖ4?.НомДокПТПр.EmptyIfNull()
                    }
                    : null,
                ЭЦППолФайл = signsContents != null ? signsContents.ToArray() : new string[] { string.Empty }
            };
        }
    }
}
