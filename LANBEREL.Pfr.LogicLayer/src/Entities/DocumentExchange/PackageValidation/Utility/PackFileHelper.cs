/*
 * Loads one XML file into memory and finds elements in it by slash-separated paths.
 * RSV1DocumentInfo builds one per document and queries it repeatedly.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.SystemXMLExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility
{
    internal class PackFileHelper
    {
        XElement _pfrDocument;
        string _pfrDocumentName;
        public string PfrDocumentName
        {
            get
            {
                return _pfrDocumentName;
            }
            set
            {
                _pfrDocumentName = value;
            }
        }
        public XElement PfrDocument
        {
            get
            {
                return _pfrDocument;
            }
            set
            {
                _pfrDocument = value;
            }
        }
        /// <summary>
        /// Throws FileNotFoundException when the path does not exist. Otherwise it opens the file
        /// read-only with FileShare.ReadWrite, so the file can be read while another handle has it
        /// open for writing, and keeps only the file name plus the parsed tree.
        /// </summary>
        public PackFileHelper(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(string.Format(Text.ErrFileNotFound, filePath));
            }
            _pfrDocumentName = Path.GetFileName(filePath);
            using (var fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                _pfrDocument = XElement.Load(XmlReader.Create(fileStream));
            }
        }
        /// <summary>
        /// Each segment is searched among all descendants of the element found for the previous
        /// segment, and the first match is taken. So "A/B" finds the first A anywhere, then the
        /// first B anywhere beneath it. Once a segment misses, the result stays null.
        /// </summary>
        public XElement GetTag(string tagName)
        {
            var tree = tagName.Split('/');
            var tagHelper = _pfrDocument;
            foreach (var item in tree)
            {
                if (tagHelper != null)
                {
                    tagHelper = tagHelper.DescendantsByLocalName(item).FirstOrDefault();
                }
            }
            return tagHelper;
        }
    }
}
