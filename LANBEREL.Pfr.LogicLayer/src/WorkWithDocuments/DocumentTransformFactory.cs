/*
 * Builds a chain of byte-level edits applied to XML document content. The factory collects
 * transforms in a queue as UpdateIdentifire and UpdatePackNumber are called, and each of these
 * returns the factory so calls can be chained. GetResult links the queued transforms with Next in
 * call order and then empties the queue. PackNumberTransform writes a number into a pack-number
 * element, and DocumentIdentifierTransform writes a file name and a GUID derived from it. Both
 * parse the bytes into an XDocument, edit it and serialize it back to bytes, using an encoding
 * chosen from the document's declaration.
 */
using LANBEREL.Pfr.LogicLayer.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Pfr.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    public class DocumentTransformFactory : IDocumentTransformFactory
    {
        /// <summary>
        /// Holds the pending transforms in the order they were requested, and the queue keeps that
        /// order when GetResult walks through it.
        /// </summary>
        private readonly Queue<ITransform<byte[]>> _transforms;

        public DocumentTransformFactory()
        {
            _transforms = new Queue<ITransform<byte[]>>();
        }

        public IDocumentTransformFactory UpdateIdentifire(string identifire)
        {
            _transforms.Enqueue(new DocumentIdentifierTransform(identifire));

            return this;
        }

        /// <summary>
        /// Returns null when nothing was queued. Otherwise the first queued transform becomes the
        /// head and each later one is attached with Next; for example, UpdateIdentifire followed by
        /// UpdatePackNumber gives identifier.Next(pack). The queue is then cleared, so a second
        /// call without new requests returns null and the factory can be reused to build a new
        /// chain.
        /// </summary>
        public ITransform<byte[]> GetResult()
        {
            if (_transforms.Count == 0)
                return null;

            ITransform<byte[]> result = null;

            foreach (var t in _transforms)
            {
                if (result == null)
                {
                    result = t;
                }
                else
                {
                    result = result.Next(t);
                }
            }

            _transforms.Clear();
            return result;
        }

        public IDocumentTransformFactory UpdatePackNumber(int packNumber)
        {
            _transforms.Enqueue(new PackNumberTransform(packNumber));

            return this;
        }

    }

    public class PackNumberTransform : CompositeTransform<byte[]>
    {
        readonly int _packNumber;

        public PackNumberTransform(int packNumber)
        {
            _packNumber = packNumber;
        }

        /// <summary>
        /// Null or empty input, or input that lacks either element, comes back as the same array
        /// untouched; only a successful edit re-serializes the document.
        /// </summary>
        public override byte[] Transform(byte[] entity)
        {
            if (entity != null && entity.Length != 0)
            {
                XDocument xDocument = null;

                using (var stream = StreamLocator.GetTempStream(entity))
                using (var reader = XmlReader.Create(stream))
                {
                    xDocument = XDocument.Load(reader);
                }
                // The element is matched by local name only, so it is found whatever namespace it
                // has, and the first one in document order is used.
                var partElement = xDocument.Descendants().FirstOrDefault(e => e.Name.LocalName == "НомерПачки");

                if (partElement != null)
                {
                    // SingleOrDefault throws if more than one matching element lies under the
                    // pack-number element, and that exception leaves the transform. Example: a
                    // pack number of 42 sets the element's text to "42".
                    var mainPartElement = partElement.Descendants().SingleOrDefault(e => e.Name.LocalName == "Основной");
                    if (mainPartElement != null)
                    {
                        mainPartElement.Value = _packNumber.ToString();

                        using (var resultStream = StreamLocator.GetTempStream())
                        {

                            var writerSettings = new XmlWriterSettings();
                            System.Text.Encoding encoding;
                            // Кодировку если указана в документе, используем её, если нет - берем стандартную.
                            xDocument.Document.Declaration
                                .With(d => d.Encoding).
                                TryGetEncodingByName(out encoding);
                            writerSettings.Encoding = encoding ?? System.Text.Encoding.GetEncoding("windows-1251");

                            using (var xmlWriter = XmlWriter.Create(resultStream, writerSettings))
                            {
                                xDocument.Save(xmlWriter);
                            }

                            // The writer is disposed first so that all its output is flushed into
                            // resultStream, and the position is then reset to the start before the
                            // bytes are read back.
                            resultStream.Position = 0;

                            var result = resultStream.ReadAllBytes();

                            return result;
                        }
                    }
                }
            }

            return entity;
        }
    }

    public class DocumentIdentifierTransform : CompositeTransform<byte[]>
    {
        private string _id;

        public DocumentIdentifierTransform(string identifire)
        {
            _id = identifire;
        }

        public override byte[] Transform(byte[] entity)
        {
            // Null or empty input is returned unchanged; any other input is always parsed and
            // re-serialized, even when neither element is present.
            if (entity == null || entity.Length == 0)
            {
                return entity;
            }
            XDocument xDocument = null;

            using (var stream = StreamLocator.GetTempStream(entity))
            using (var reader = XmlReader.Create(stream))
            {
                xDocument = XDocument.Load(reader);
            }

            // Only the first element named "ИмяФайла", in any namespace, receives the identifier
            // string as its text.
            var fileNameElement = xDocument.Descendants().FirstOrDefault(e => e.Name.LocalName == "ИмяФайла");
            if (fileNameElement != null)
            {
                fileNameElement.Value = _id;
            }

            //идентификатора берем из имени файла

            var guidElement = xDocument.Descendants().FirstOrDefault(e => e.Name.LocalName == "GUID");
            // The GUID is rewritten only when such an element exists. Without it, no file-name
            // parsing happens and no exception can come from an unrecognised name.
            if(guidElement != null)
            {
                var szv_t_document = new BaseSZV_FileName(_id);
                // In this branch the four checks are independent ifs, so when several name formats
                // accept the identifier, the last one in M, ISH, KOR, STAGE order sets the GUID.
                // When none accepts it, the GUID keeps its old value and nothing is thrown.
                if(szv_t_document.IsValid)
                {
                    if(new SZV_M_FileName(_id).IsValid)
                    {
                        guidElement.Value = new SZV_M_FileName(_id).Identifier;
                    }
                    if (new SZV_ISH_FileName(_id).IsValid)
                    {
                        guidElement.Value = new SZV_ISH_FileName(_id).Identifier;
                    }
                    if (new SZV_KOR_FileName(_id).IsValid)
                    {
                        guidElement.Value = new SZV_KOR_FileName(_id).Identifier;
                    }
                    if (new SZV_STAGE_FileName(_id).IsValid)
                    {
                        guidElement.Value = new SZV_STAGE_FileName(_id).Identifier;
                    }
                }
                else
                {
                    // Outside that branch, the first format that accepts the identifier wins and
                    // later ones are not tried; if none accepts it, an exception naming the
                    // identifier ends the transform.
                    if (new ODV1_FileName(_id).IsValid)
                    {
                        guidElement.Value = new ODV1_FileName(_id).Identifier;
                    }
                    else if(new PreRetirementRequest_FileName(_id).IsValid)
                    {
                        guidElement.Value = new PreRetirementRequest_FileName(_id).Identifier;
                    }
                    else if (new PreRetirementResponse_FileName(_id).IsValid)
                    {
                        guidElement.Value = new PreRetirementResponse_FileName(_id).Identifier;
                    }
                    else if(new SZV_TD_FileName(_id).IsValid)
                    {
                        guidElement.Value = new SZV_TD_FileName(_id).Identifier;
                    }
                    else if (new RV3_FileName(_id).IsValid)
                    {
                        guidElement.Value = new RV3_FileName(_id).Identifier;
                    }
                    else if (new ConnectStatement_FileName(_id).IsValid)
                    {
                        guidElement.Value = new ConnectStatement_FileName(_id).Identifier;
                    }
                    else if (new DisconnectStatement_FileName(_id).IsValid)
                    {
                        guidElement.Value = new DisconnectStatement_FileName(_id).Identifier;
                    }
                    else if (new AuthorityNotification_FileName(_id).IsValid)
                    {
                        guidElement.Value = new AuthorityNotification_FileName(_id).Identifier;
                    }
                    else if (new CancelAuthorityNotification_FileName(_id).IsValid)
                    {
                        guidElement.Value = new CancelAuthorityNotification_FileName(_id).Identifier;
                    }
                    else if (new SioZP_FileName(_id).IsValid)
                    {
                        guidElement.Value = new SioZP_FileName(_id).Identifier;
                    }
                    else
                    {
                        throw new Exception($"Нераспознанное имя файла {_id}");
                    }
                }
            }

            using (var resultStream = StreamLocator.GetTempStream())
            {

                var writerSettings = new XmlWriterSettings();
                System.Text.Encoding encoding;
                xDocument.Document.Declaration
                    .With(d => d.Encoding).
                    TryGetEncodingByName(out encoding);
                // Only a declared encoding that resolves to the header name "utf-8" keeps UTF-8.
                // Any other encoding, or no declared encoding, is written as windows-1251.
                writerSettings.Encoding = encoding != null && encoding.HeaderName == "utf-8" 
                    ? new System.Text.UTF8Encoding(false) //Запись utf-8 без спецификации без ошибки делаем явно
                    : System.Text.Encoding.GetEncoding("windows-1251");

                using (var xmlWriter = XmlWriter.Create(resultStream, writerSettings))
                {
                    xDocument.Save(xmlWriter);
                }

                // Disposing the writer before rewinding makes sure its buffered output is already
                // in resultStream when the bytes are read back.
                resultStream.Position = 0;

                var result = resultStream.ReadAllBytes();

                return result;
            }
        }
    }
}
