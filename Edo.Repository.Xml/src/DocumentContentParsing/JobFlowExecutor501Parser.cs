/*
 * Parses a DP_REZRUISP_1_990_01_05_01_02 Файл from the stream once, at construction, into _doc.
 * Each FillConfirmation call writes a new СведПолФайл into the IZVPOL Файл, built from _doc's
 * ИдФайл, ДатаИнфИсп, the СвДокПРУ name and number, and the signature list.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edo.Repository.Xml;
using Edo.Repository.Xml.Format.DP_REZRUISP_1_990_01_05_01_02;
using Edo.Repository.Xml.Format.IZVPOL;
using LANBEREL.Utility.Extensions;

namespace Edo.Repository.Xml.DocumentContentParsing
{
    class JobFlowExecutor501Parser : IDocumentContentParser
    {
        private readonly Format.DP_REZRUISP_1_990_01_05_01_02.Файл _doc;

        public JobFlowExecutor501Parser(Stream documentStream)
        {
            // The stream is rewound before reading so parsing starts at its first byte, and
            // rewound again afterwards so later readers also start there.
            documentStream.Position = 0;
            var serializer = new XmlSerializersFactory().GetSerializer<Format.DP_REZRUISP_1_990_01_05_01_02.Файл>();
            _doc = (Format.DP_REZRUISP_1_990_01_05_01_02.Файл) serializer.Deserialize(documentStream);
            documentStream.Position = 0;
        }

        public void FillConfirmation(Format.IZVPOL.Файл confirmationData, System.Collections.Generic.IEnumerable<string> signsContents)
        {
            var confirmationBuyer = confirmationData.Документ.СвИзвПолуч;

            // When signsContents is null, ЭЦППолФайл gets one empty string instead of no entries;
            // otherwise the sequence is copied into an array during this call. A null СвДокПРУ
            // short-circuits the НомДок chain, leaving НомДок null.
            confirmationBuyer.СведПолФайл = new ФайлДокументСвИзвПолучСведПолФайл{
                ИмяПостФайла = _doc.ИдФайл,
                ДанПолучДок = _doc.Документ.IsNotNull() ? new ФайлДокументСвИзвПолучСведПолФайлДанПолучДок(){
                    ДатаДок = _doc.Документ.ДатаИнфИсп,
                    НаимДок = _doc.Документ.СвДокПРУ.НаимДок.НаимДокОпр.NullIfEmpty() ?? string.Format("{0}.xml", _doc.ИдФайл),
                    НомДок = _doc.Документ.СвДокПРУ?.ИдентДок.НомДокПРУ.EmptyIfNull()
                } : null,
                ЭЦППолФайл = signsContents != null
                    ? signsContents.ToArray()
                    : new[] {string.Empty}
            };
        }
    }
}
