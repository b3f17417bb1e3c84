/*
 * Reads dictionary entries from an XML document into DictionaryRecord objects, taking the XML
 * either from a caller's stream or from a resource embedded in this assembly. The string overload
 * finds the resource and hands its stream to the stream overload. That overload loads the whole
 * document and then yields one record per Entry element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Xml.XPath;

namespace LANBEREL.DictionaryRepository
{
    public class DictionaryReader
    {
        public IEnumerable<DictionaryRecord> GetRecords(Stream dictionaryStream)
        {
            // DTDs are parsed, but the null resolver stops any external resource from being
            // fetched. CloseInput makes disposing the reader also close the caller's stream.
            var settings = new System.Xml.XmlReaderSettings
            {
                DtdProcessing = System.Xml.DtdProcessing.Parse,
                XmlResolver = null,
                CloseInput = true
            };

            XPathDocument doc;
            using (var reader = System.Xml.XmlReader.Create(dictionaryStream, settings))
            {
                // XPathDocument reads the whole input into memory, so the navigator still works
                // after the using block closes the stream.
                doc = new XPathDocument(reader);
            }
            var nav = doc.CreateNavigator();

            var nsmgr = new System.Xml.XmlNamespaceManager(nav.NameTable);
            nsmgr.AddNamespace("x", "http://www.quavomex.ru/Schema/dictionary");

            // This method is an iterator, so nothing is read until the result is first enumerated,
            // and the stream is consumed then.
            var dics = nav.Select("x:Dictionary/x:Entry", nsmgr);
            while (dics.MoveNext())
            {
                var record = new DictionaryRecord();
                // GetAttribute returns an empty string when Key is absent, and UInt32.Parse then
                // throws FormatException, which ends the enumeration.
                record.Key = UInt32.Parse(dics.Current.GetAttribute("Key", ""));

                var children = dics.Current.SelectChildren(XPathNodeType.Element);
                while (children.MoveNext())
                {
                    // Matching is on the element's Name. Unknown elements are ignored, and a
                    // repeated element overwrites the value read earlier.
                    switch(children.Current.Name)
                    {
                        case "Label":
                            record.Label = children.Current.Value;
                            break;
                        case "Abbreviation":
                            record.Abbreviation = children.Current.Value;
                            break;
                        case "Note":
                            record.Note = children.Current.Value;
                            break;
                    }
                }
                
                yield return record;
            }
        }

        /// <summary>
        /// This overload is not an iterator, so the resource lookup runs at call time while parsing
        /// is still deferred.
        /// </summary>
        public IEnumerable<DictionaryRecord> GetRecords(string dictionaryName)
        {
            var dictionaryStream = LoadResourceDictionary(dictionaryName);
            return GetRecords(dictionaryStream);
        }

        private static Stream LoadResourceDictionary(string dictionaryName)
        {
            var assembly = typeof(DictionaryReader).Assembly;
            // Takes the first resource named "<assembly>.Dictionaries.…" whose name ends with
            // "<dictionaryName>.xml", ignoring case only at the end. For "Units", both
            // "X.Dictionaries.Units.xml" and "X.Dictionaries.OldUnits.xml" match.
            var resourceNameInAssembly = assembly.GetManifestResourceNames().FirstOrDefault(
                name => name.StartsWith(String.Format("{0}.Dictionaries.", assembly.GetName().Name))
                    && name.EndsWith(String.Format("{0}.xml", dictionaryName), StringComparison.OrdinalIgnoreCase));

            // If nothing matched, the name is null and GetManifestResourceStream throws
            // ArgumentNullException.
            return assembly.GetManifestResourceStream(resourceNameInAssembly);
        }
    }
}
