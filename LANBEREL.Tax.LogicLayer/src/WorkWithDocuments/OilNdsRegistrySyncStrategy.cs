/*
 * Replaces the main document's register name and rows with those from the single included response
 * document. The main stream and the response are each parsed into their own generated Файл type.
 * The main Файл is then serialized back into the truncated main stream.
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

    using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNEFTNDS_1_820_01_05_02_01;
    using LANBEREL.Utility.Extensions.EnumExtensions;

    /// <summary>
    /// Стратегия синхронзации для заполнения данных в файле отправленном в ГНИ из файла, который приходит в ответном сообщении
    /// </summary>
    internal class OilNdsRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;

            var mainDocContent = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // There must be one included document or none. SingleOrDefault throws on more and
            // gives null on none.
            var stateDoc = includedDocuments.SingleOrDefault();
            if (stateDoc == null)
            {
                return;
            }

            stateDoc.Content.Position = 0;

            var stateContent = (FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNEFTNDS_2_1_820_02_05_02_01.Файл)new XmlSerializer(typeof(FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNEFTNDS_2_1_820_02_05_02_01.Файл)).Deserialize(stateDoc.Content);

            // The name is the response ИдФайл plus ".xml", so "ABC" gives "ABC.xml".
            mainDocContent.Документ.НаимРеестрТрНефт_4 = stateContent.ИдФайл + ".xml";

            // Rows are replaced wholesale, and only КодОпер and НалБазаИт are carried over. The
            // code's XML name links the two distinct enum types.
            mainDocContent.Документ.РеестрТрНефт_4 = stateContent.Документ.РеестрТрНефт_4.Select(r => new ФайлДокументРеестрТрНефт_4
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТрНефт_4КодОпер>(),
                НалБазаИт = r.НалБазаИт
            })
            .ToArray();

            // Emptying the stream keeps leftover bytes of the previous XML out of the result.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            // An empty prefix and namespace drop the default xsi and xsd declarations.
            ns.Add(string.Empty, string.Empty);
            
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, mainDocContent, ns);
            }

            mainDocument.Content.Position = 0;
        }
    }
}
