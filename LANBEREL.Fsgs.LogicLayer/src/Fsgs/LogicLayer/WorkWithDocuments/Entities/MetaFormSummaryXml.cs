/*
 * Reads the attributes of the first metaForm element in a summary XML into a name-to-value
 * collection once, at construction, and then exposes typed views over those values. Where the
 * content comes from is hidden behind three delegates: the path constructor binds them to a
 * FileInfo, and the other constructor takes them from the caller. The stream delegate is called
 * once while the object is being constructed and again on every MetaFormContent read, so it has to
 * return a fresh, readable stream each time it is called. Size and FileName also call their
 * delegates on every read, rather than caching the result.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

using LANBEREL.Utility.Extensions;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    /// <summary>
    /// Сводное описание htm-формы (которая в свою очередь представляет собой метаформу) в формате XML
    /// Можно использовать, чтобы не парсить каждый раз мультитысячный файл метаформы, а грузить небольшой и 
    /// однотипный xml-файл сводки, содержащий метаданные метаформы и информацию о размере самой метаформы
    /// Пример сводки (папка UnzippedDocuments\Summaries):
    /// <metaForm
    /// code="10221528000642"
    /// idp="4"
    /// idf="4"
    /// shifr="0510303"
    /// name="Акт банка о выполнении процедур, направленных на отказ от проведения сомнительных операций / Failed Transaction"
    /// obj="2.596"
    /// OKUD="508303"
    /// version="27072012"
    /// format-version="2.3"
    /// />
    /// </summary> 
    public class MetaFormSummaryXml : IMetaFormSummary
    {

        /// <summary>
        /// Stays null when the content has no metaForm element, and every typed property below
        /// reads through it.
        /// </summary>
        private ISummaryAttributesCollection _attributes;

        private Func<Stream> _getContentStreamFunc;

        private Func<long> _getContentLengthFunc;

        private Func<string> _getFileNameFunc;

        public MetaFormSummaryXml(string path)
        {
            var fileInfo = new FileInfo(path);
            // Each call opens a new read stream, and the caller disposes it.
            _getContentStreamFunc = () => fileInfo.OpenRead();
            _getContentLengthFunc = () => fileInfo.Length;
            _getFileNameFunc = () => fileInfo.Name;
            LoadAttributes();
        }

        public MetaFormSummaryXml(Func<Stream> getContentStreamFunc, Func<long> getContentLengthFunc, Func<string> getFileNameFunc)
        {
            _getContentStreamFunc = getContentStreamFunc;
            _getContentLengthFunc = getContentLengthFunc;
            _getFileNameFunc = getFileNameFunc;
            LoadAttributes();
        }

        private void LoadAttributes()
        {
            // The stream is disposed as soon as the attributes are read; the content is not kept
            // in memory.
            using (var contentStream = _getContentStreamFunc())
            {
                using (var reader = XmlReader.Create(contentStream))
                {
                    // Only the first metaForm element in the document is read; any later ones are
                    // ignored.
                    if (reader.ReadToFollowing("metaForm"))
                    {
                        var dict = new Dictionary<string, string>();
                        while (reader.MoveToNextAttribute())
                        {
                            // Attribute names become keys exactly as they are written, including
                            // their case, so the example's OKUD attribute is stored under "OKUD".
                            dict.Add(reader.Name, reader.Value);
                        }
                        _attributes = new MetaFormAttributesCollection(dict);
                    }
                }
            }
        }

        public ISummaryAttributesCollection Attributes
        {
            get { return _attributes; }
        }

        public byte[] MetaFormContent
        {
            get
            {
                using (var contentStream = _getContentStreamFunc())
                {
                    // Each read opens a new stream and loads the whole content into memory.
                    return contentStream.ReadAllBytes();
                }
            }
        }

        public string Name
        {
            get { return Attributes[MetaFormSummaryAttributes.Name]; }
        }

        public string Okud
        {
            get { return Attributes[MetaFormSummaryAttributes.Okud]; }
        }

        public ulong Code
        {
            get
            {
                // Throws if the code attribute is missing or is not an unsigned integer;
                // code="10221528000642" yields 10221528000642.
                return ulong.Parse(Attributes[MetaFormSummaryAttributes.Code]);
            }
        }

        public ulong? Idp
        {
            get
            {
                // A missing or empty idp gives null, while idp="4" gives 4.
                return string.IsNullOrEmpty(Attributes[MetaFormSummaryAttributes.Idp]) ? null : ulong.Parse(Attributes[MetaFormSummaryAttributes.Idp]);
            }
        }

        public long Size
        {
            get { return _getContentLengthFunc(); }
        }

        public string FileName
        {
            get { return _getFileNameFunc(); }
        }

        public DateTime? DateStart
        {
            get
            {
                var version = Attributes[MetaFormSummaryAttributes.Version];
                // The version attribute also acts as the start date: a missing or empty version
                // gives null, and any other value is passed to ParceDate.
                return string.IsNullOrEmpty(version) ? null : version.ParceDate();
            }
        }

        #region Переопределенные методы

        public override string ToString()
        {
            // For the example summary this produces "508303 - " followed by the form name.
            return string.Format("{0} - {1}", Okud, Name);
        }

        #endregion

    }
}
