/*
 * Registry corrector for format version 1.7.6. It renames the file and updates each ROW's BATCH_NO
 * so both carry today's date and the daily sequence number from the base class. Names and batch
 * numbers are read as "_"-separated fields: fields 2, 3 and 4 hold the year, month and day, and
 * field 5 holds the sequence. The edited XML is written to a temporary stream, copied back into
 * the document and then saved.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using LANBEREL.Utility.Streams;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Pribevio.LogicLayer.Services;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    internal class RegistryInfoDocumentCorrector1_7_6 : BaseRegistryInfoDocumentCorrector
    {
        /// <summary>
        /// Holds the same instances passed to the base class, kept here because the base fields are
        /// private.
        /// </summary>
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioSettingsService _settings;

        public RegistryInfoDocumentCorrector1_7_6(IPribevioDalFacade dalFacade, IPribevioSettingsService settings) : base(dalFacade, settings)
        {
            _dalFacade = dalFacade;
            _settings = settings;
        }

        /// <summary>
        /// The name without its extension must split into at least six "_" fields, or an
        /// IndexOutOfRangeException is thrown. With count 3, field 5 becomes "03", and with 123 it
        /// becomes "123", because "d2" only pads to at least two digits.
        /// </summary>
        public override string GetNewFileName(string fileName, long count)
        {
            var name = Path.GetFileNameWithoutExtension(fileName);
            string[] nameBlocks = name.Split('_');
            nameBlocks[2] = String.Format("{0:0000}", DateTime.Today.Year);
            nameBlocks[3] = String.Format("{0:00}", DateTime.Today.Month);
            nameBlocks[4] = String.Format("{0:00}", DateTime.Today.Day);
            nameBlocks[5] = String.Format("{0:d2}", count);
            name = string.Join("_", nameBlocks);
            // Any original extension is replaced with ".xml", and fields after the sixth are kept.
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
                        // BATCH_NO must also have at least six "_" fields, since fields 2 to 5 are
                        // indexed directly.
                        string[] batchSplit = batchElement.Value.Split('_');

                        batchSplit[2] = String.Format("{0:0000}", DateTime.Today.Year);
                        batchSplit[3] = String.Format("{0:00}", DateTime.Today.Month);
                        batchSplit[4] = String.Format("{0:00}", DateTime.Today.Day);
                        if (!batchSplit[5].IsNullEmpty())
                        {
                            // Field 5 may hold ":"-separated parts. Only the part before the first
                            // ":" is the sequence, and the remaining parts are kept.
                            string[] batchLocalSplit = batchSplit[5].Split(':');
                            // The stored value is compared with the unpadded count. A stored "03"
                            // differs from "3", so it is rewritten, with the same "03".
                            if (batchLocalSplit[0] != count.ToString())
                            {
                                string localCount = string.Empty;
                                // Pads to two digits to match the file name: 7 becomes "07" and 12
                                // stays "12".
                                if (count < 10)
                                {
                                    localCount = string.Format("0{0}", count.ToString());
                                }
                                else
                                {
                                    localCount = count.ToString();
                                }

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
                // By the time this runs, the base class has already set the new file name, so this
                // save stores both the name and the content.
                _dalFacade.Repositories.DocumentRepository.Save(document);
            }
        }
    }
}
