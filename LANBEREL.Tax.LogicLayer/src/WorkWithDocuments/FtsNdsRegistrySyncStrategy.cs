/*
 * Updates the main document's register from the one included response document. The response is
 * parsed as its own generated Файл type, its file id and rows overwrite the matching fields of the
 * main Файл, and that Файл is written back into the same stream.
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

    using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_1_819_01_05_02_01;
    using LANBEREL.Utility.Extensions.EnumExtensions;

    /// <summary>
    /// Стратегия синхронзации для заполнения данных в файле отправленном в ГНИ из файла, который приходит в ответном сообщении
    /// </summary>
    internal class FtsNdsRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;

            var mainDocContent = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // SingleOrDefault gives null when there are no included documents and throws when
            // there are several.
            var stateDoc = includedDocuments.SingleOrDefault();
            if (stateDoc == null)
            {
                // With no response, the main stream is not rewritten.
                return;
            }

            stateDoc.Content.Position = 0;

            var stateContent = (FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_2_1_819_02_05_02_01.Файл)new XmlSerializer(typeof(FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_2_1_819_02_05_02_01.Файл)).Deserialize(stateDoc.Content);

            // The response's ИдФайл "ABC" becomes "ABC.xml".
            mainDocContent.Документ.НаимРеестрТрНеф_2 = stateContent.ИдФайл + ".xml";

            // Each response row yields one new row carrying only КодОпер and НалБазаИт. The
            // separate enum types are bridged through the XML name, not a cast.
            mainDocContent.Документ.РеестрТрНеф_2 = stateContent.Документ.РеестрТрНеф_2.Select(r => new ФайлДокументРеестрТрНеф_2
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТрНеф_2КодОпер>(),
                НалБазаИт = r.НалБазаИт
            })
            .ToArray();

            // Truncation stops tail bytes of the old, longer XML from surviving.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, mainDocContent, ns);
            }

            // Rewinding lets the next reader start at the XML declaration.
            mainDocument.Content.Position = 0;
        }
    }
}
