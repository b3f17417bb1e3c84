/*
 * Fills the register in the main document from the single included response document. Both streams
 * are parsed into their own generated Файл types. The register name and rows are then replaced,
 * and the result is serialized back into the main stream.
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

    using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRDPRNDS_1_817_01_05_02_01;
    using LANBEREL.Utility.Extensions.EnumExtensions;

    /// <summary>
    /// Стратегия синхронзации для заполнения данных в файле отправленном в ГНИ из файла, который приходит в ответном сообщении
    /// </summary>
    internal class DprNdsRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;

            var mainDocContent = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // This is null when there are no included documents. Two or more make SingleOrDefault
            // throw.
            var stateDoc = includedDocuments.SingleOrDefault();
            if (stateDoc == null)
            {
                return;
            }

            stateDoc.Content.Position = 0;

            var stateContent = (FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRDPRNDS_2_1_817_02_05_02_01.Файл)new XmlSerializer(typeof(FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRDPRNDS_2_1_817_02_05_02_01.Файл)).Deserialize(stateDoc.Content);

            // The name is the response's ИдФайл with an extension added, so "ABC" gives "ABC.xml".
            mainDocContent.Документ.НаимРеестрТСДПр_6 = stateContent.ИдФайл + ".xml";

            // Rows are replaced, not merged. Only КодОпер and НалБазаИт are copied, and the
            // operation code passes through its XML name because the two enum types differ.
            mainDocContent.Документ.РеестрТСДПр_6 = stateContent.Документ.РеестрТСДПр_6.Select(r => new ФайлДокументРеестрТСДПр_6
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТСДПр_6КодОпер>(),
                НалБазаИт = r.НалБазаИт
            })
            .ToArray();

            // Truncating first stops a shorter new XML from leaving old bytes at its end.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            // An empty prefix and namespace suppress the default xsi and xsd declarations.
            ns.Add(string.Empty, string.Empty);
            
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, mainDocContent, ns);
            }

            mainDocument.Content.Position = 0;
        }
    }
}
