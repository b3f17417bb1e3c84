/*
 * Reads a stream into the Файл model of the DP_TOVTORGPR_1_992_01_05_01_04 format, which the
 * factory chooses for code 1175010 version 5.01, and fills the received-file part of an IZVPOL
 * confirmation from it. Its mapping matches InvoiceSellerParser field for field; only the model
 * types differ.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Utility.Extensions;
using Edo.Repository.Xml.Format.DP_TOVTORGPR_1_992_01_05_01_04;
using IZVPOL = Edo.Repository.Xml.Format.IZVPOL;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    class InvoiceSellerParser501 : IDocumentContentParser
    {
        private readonly Файл _doc;

        public InvoiceSellerParser501(Stream documentStream)
        {
            // Position is reset before deserializing and again after it, so the stream must
            // support seeking.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Файл>();
            _doc = (Файл)serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(IZVPOL.Файл confirmationData, IEnumerable<string> signsContents)
        {
            // Replaces any СведПолФайл already set, and confirmationData.Документ.СвИзвПолуч must
            // exist. A null signsContents yields a one-item array holding string.Empty rather than
            // an empty array.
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
