/*
 * Writes data from the single included response document back into the main XML document. The main
 * content and the response are deserialized into distinct generated Файл types. The register file
 * name and rows are copied across, and the updated main Файл is re-serialized into its own stream.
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

    using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_1_821_01_05_02_01;
    using LANBEREL.Utility.Extensions.EnumExtensions;

    /// <summary>
    /// Стратегия синхронзации для заполнения данных в файле отправленном в ГНИ из файла, который приходит в ответном сообщении
    /// </summary>
    internal class GasNdsRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;

            var mainDocContent = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // This is null for an empty sequence. More than one included document makes
            // SingleOrDefault throw.
            var stateDoc = includedDocuments.SingleOrDefault();
            if (stateDoc == null)
            {
                return;
            }

            stateDoc.Content.Position = 0;

            var stateContent = (FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_2_1_821_02_05_02_01.Файл)new XmlSerializer(typeof(FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_2_1_821_02_05_02_01.Файл)).Deserialize(stateDoc.Content);

            // For example, an ИдФайл of "ABC" gives the name "ABC.xml".
            mainDocContent.Документ.НаимРеестрТрГаз_3 = stateContent.ИдФайл + ".xml";

            // The existing rows are discarded. Each new row takes only КодОпер and НалБазаИт, with
            // the code converted via its XML name between the two enum types.
            mainDocContent.Документ.РеестрТрГаз_3 = stateContent.Документ.РеестрТрГаз_3.Select(r => new ФайлДокументРеестрТрГаз_3
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТрГаз_3КодОпер>(),
                НалБазаИт = r.НалБазаИт
            })
            .ToArray();

            // Without truncation, a shorter rewrite would leave old bytes after the root element.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            // This stops the serializer from adding the xsi and xsd namespace declarations.
            ns.Add(string.Empty, string.Empty);
            
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, mainDocContent, ns);
            }

            mainDocument.Content.Position = 0;
        }
    }
}
