/*
 * Copies register data from the single included response document into the main XML document
 * stream. The main content and the response are deserialized as separate generated Файл types, and
 * the file name and rows pass from one to the other. The main Файл is then written back into its
 * own stream in code page 1251.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_1_822_01_05_02_01;
    using LANBEREL.Utility.Extensions.EnumExtensions;

    /// <summary>
    /// Стратегия синхронзации для заполнения данных в файле отправленном в ГНИ из файла, который приходит в ответном сообщении
    /// </summary>
    internal class RailwayTransferNdsRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;

            var mainDocContent = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // This is null for no included documents. SingleOrDefault throws when there are two or
            // more.
            var stateDoc = includedDocuments.SingleOrDefault();
            if (stateDoc == null)
            {
                // When there is no response, the main content is not rewritten.
                return;
            }

            stateDoc.Content.Position = 0;

            var stateContent = (FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_2_1_822_02_05_02_01.Файл)new XmlSerializer(typeof(FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_2_1_822_02_05_02_01.Файл)).Deserialize(stateDoc.Content);

            // An ИдФайл of "ABC" yields "ABC.xml".
            mainDocContent.Документ.НаимРеестрЖДПер_11 = stateContent.ИдФайл + ".xml";

            // The old rows are dropped, and only КодОпер and НалБазаИт come from each response
            // row. The operation code goes through its XML name because the enum types differ.
            mainDocContent.Документ.РеестрЖДПер_11 = stateContent.Документ.РеестрЖДПер_11.Select(r => new ФайлДокументРеестрЖДПер_11
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрЖДПер_11КодОпер>(),
                НалБазаИт = r.НалБазаИт
            })
            .ToArray();

            // This truncates so that a shorter rewrite leaves no stale trailing bytes.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, mainDocContent, ns);
            }

            // The rewind leaves the stream at its start for the next reader.
            mainDocument.Content.Position = 0;
        }
    }
}
