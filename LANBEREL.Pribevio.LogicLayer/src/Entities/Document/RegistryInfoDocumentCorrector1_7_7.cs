/*
 * Registry corrector for format version 1.7.7. It behaves like the 1.7.6 corrector, but pads the
 * sequence number to four digits in both the file name and each ROW's BATCH_NO. The file name and
 * batch numbers are "_"-separated, with fields 2, 3 and 4 set to today's year, month and day and
 * field 5 holding the sequence. The edited XML is copied back into the document and saved.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Linq;

using LANBEREL.Utility.Streams;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Pribevio.LogicLayer.Services;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    internal class RegistryInfoDocumentCorrector1_7_7 : BaseRegistryInfoDocumentCorrector
    {
        /// <summary>
        /// Holds the same instances passed to the base class, kept here because the base fields are
        /// private.
        /// </summary>
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioSettingsService _settings;

        public RegistryInfoDocumentCorrector1_7_7(IPribevioDalFacade dalFacade, IPribevioSettingsService settings) : base(dalFacade, settings)
        {
            _dalFacade = dalFacade;
            _settings = settings;
        }

        /// <summary>
        /// The name without its extension must split into at least six "_" fields, or indexing
        /// throws. The result always ends in ".xml", and any fields after the sixth are kept.
        /// </summary>
        public override string GetNewFileName(string fileName, long count)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            string[] nameBlocks = name.Split('_');
            nameBlocks[2] = String.Format("{0:0000}", DateTime.Today.Year);
            nameBlocks[3] = String.Format("{0:00}", DateTime.Today.Month);
            nameBlocks[4] = String.Format("{0:00}", DateTime.Today.Day);
            // "d4" pads to at least four digits: count 3 gives "0003", while 12345 stays "12345".
            nameBlocks[5] = String.Format("{0:d4}", count);
            name = string.Join("_", nameBlocks);
            fileName = string.Format("{0}.xml", name);

            return fileName;
        }

        public override void CorrectContentFile(IDocument document, long count)
        {
            if (count > 0)
            {
                document.Content.Position = 0;
                XDocument xml;
                using (XmlReader reader = XmlReader.Create(document.Content))
                {
                    xml = XDocument.Load(reader);
                }

                // ROW elements are matched by local name at any depth, whatever their namespace.
                var rows = xml.Root.Descendants().Where(e => e.Name.LocalName == "ROW");

                foreach (var row in rows)
                {
                    var batchElement = row.Elements().FirstOrDefault(e => e.Name.LocalName == "BATCH_NO");
                    if (batchElement != null)
                    {
                        // BATCH_NO needs at least six "_" fields, since fields 2 to 5 are indexed
                        // directly.
                        string[] batchSplit = batchElement.Value.Split('_');
                        batchSplit[2] = String.Format("{0:0000}", DateTime.Today.Year);
                        batchSplit[3] = String.Format("{0:00}", DateTime.Today.Month);
                        batchSplit[4] = String.Format("{0:00}", DateTime.Today.Day);
                        if (!batchSplit[5].IsNullEmpty())
                        {
                            // Only the part of field 5 before the first ":" is the sequence, and
                            // the parts after it are kept as they are.
                            string[] batchLocalSplit = batchSplit[5].Split(':');
                            // The stored value is compared with the unpadded count, so a
                            // four-digit value such as "0005" never equals "5" and is rewritten
                            // here.
                            if (batchLocalSplit[0] != count.ToString())
                            {
                                string localCount = string.Empty;

                                // Gives the same four-digit form as the file name, so 5 becomes
                                // "0005".
                                localCount = String.Format("{0:d4}", count);

                                batchLocalSplit[0] = localCount;
                                batchSplit[5] = string.Join(":", batchLocalSplit);
                                batchElement.SetValue(string.Join("_", batchSplit));
                            }
                        }
                    }
                }

                // The XmlWriter is disposed before newStream is rewound so that its buffered
                // output has been flushed into newStream.
                using (var newStream = StreamLocator.GetTempStream())
                {
                    using (var xmlWriter = XmlWriter.Create(newStream, new XmlWriterSettings()))
                    {
                        xml.WriteTo(xmlWriter);
                    }
                    newStream.Position = 0;
                    document.ClearContent();
                    newStream.StreamCopyTo(document.Content);
                    document.Content.Position = 0;
                }
                // Runs after the base class has set the new file name, so this save stores both
                // the renamed file and the corrected content.
                _dalFacade.Repositories.DocumentRepository.Save(document);
            }
        }
    }
}
