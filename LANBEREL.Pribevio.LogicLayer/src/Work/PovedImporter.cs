/*
 * Loads an XML stream and keeps in Content either the OKVEDConfirmationRequest element written as
 * a standalone XML document, or a copy of the whole input when that element is absent. Content is
 * rewound so readers start at its beginning.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Work
{
    public class PovedImporter
    {
        public PovedImporter(Stream content)
        {
            Content = new MemoryStream();

            // Setting Position requires a seekable input, and rewinding it lets a partly read
            // stream be loaded from its start.
            content.Position = 0;
            ValidateContent(content);
            Content.Position = 0;
        }

        public Stream Content { get; private set; }

        private void ValidateContent(Stream content)
        {
            XElement xDocPoved = XElement.Load(XmlReader.Create(content));

            //берем параметры запроса. Может случиться, что запрос уже обработали. В таком случае получим ошибку при валидации
            var requestData =
                xDocPoved.
                    Descendants().
                    SingleOrDefault(p => p.Name.LocalName == "OKVEDConfirmationRequest");
            // SingleOrDefault throws if the element appears more than once at any depth, so such
            // input fails construction.
            if (requestData == null)
            {
                // XElement.Load has already consumed the input, so it is rewound before being
                // copied unchanged.
                content.Position = 0;
                content.StreamCopyTo(Content);
            }
            else
            {
                using (var stream = new MemoryStream())
                {
                    // The writer is disposed before the stream is rewound, so all of the element's
                    // XML is flushed into it before copying.
                    using (var writer = XmlWriter.Create(stream))
                    {
                        requestData.WriteTo(writer);
                    }

                    stream.Position = 0;
                    stream.StreamCopyTo(Content);
                }
            }
        }
    }
}
