/*
 * Raises a procuration from format 5.01 to 5.02 by loading the bytes as XML, setting the ВерсФорм
 * attribute on the root element to "5.02" and writing the document back out as bytes; all other
 * content is left as loaded.
 */
using System.IO;
using System.Xml;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Tax.LogicLayer.Procuration.ProcurationUpdateTransforms
{
    /// <summary>
    /// Перевод доверенности (КНД 1167005) из версии формата 5.01 в 5.02: меняется версия формата файла.
    /// </summary>
    class TransformProcuration5_01__5_02 : CompositeTransform<byte[]>
    {
        public override byte[] Transform(byte[] procurationContent)
        {
            var procurationDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            procurationDoc.XmlResolver = null;
            using (Stream procurationDocStream = StreamLocator.GetTempStream(procurationContent))
            {
                procurationDoc.Load(procurationDocStream);
            }

            procurationDoc.DocumentElement.SetAttribute("ВерсФорм", "5.02");

            using (Stream procurationDocStream = StreamLocator.GetTempStream())
            {
                // XmlDocument.Save writes with the encoding named in the document's XML
                // declaration, if it has one.
                procurationDoc.Save(procurationDocStream);
                return procurationDocStream.ReadAllBytes();
            }
        }
    }
}
