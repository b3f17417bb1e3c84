/*
 * Removes the XML wrapper around a proactive form. The form detector picks the form's root inside
 * the parsed content, and if that element is not the document root the content is replaced with
 * that element alone. When the detector returns null or the root itself, the stream is left
 * unchanged.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    internal class ProactiveCorrector : IDocumentCorrector
    {
        private readonly IDocumentFormDetector _documentFormDetector;

        public ProactiveCorrector(IDocumentFormDetector documentFormDetector)
        {
            _documentFormDetector = documentFormDetector;
        }

        public void Correct(IDocument document)
        {
            document.Content.Position = 0;
            var xDoc = XElement.Load(XmlReader.Create(document.Content));
            var formRootElement = _documentFormDetector.GetFormRootElement(xDoc);
            // Compares references, so a rewrite happens only when the detector returns a nested
            // element.
            if (formRootElement != null && formRootElement != xDoc)
            {
                using (Stream newStream = new MemoryStream())
                {
                    using (var xmlWriter = XmlWriter.Create(newStream))
                    {
                        formRootElement.WriteTo(xmlWriter);
                    }
                    newStream.Position = 0;
                    // Truncating to zero before the copy removes the old bytes, and the final
                    // rewind leaves the stream ready to read.
                    document.Content.SetLength(0);
                    newStream.StreamCopyTo(document.Content);
                    document.Content.Position = 0;
                }
            }
        }
    }
}
