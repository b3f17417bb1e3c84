/*
 * Finds values for a set of requested paths in one forward read of an XML stream and stops as soon
 * as every path has a value. Requested paths are normalized once. A stack of element names gives
 * each element's path, and attribute and element values go into found under the caller's original
 * path. Only the first occurrence of a path is kept.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace LANBEREL.Utility.Xml
{
    /// <summary>
    /// Searches an XML document in one forward pass. A path is the chain of element names from the
    /// root ("Файл/Документ/СвНП"); a last segment "@Name" names an attribute of the last element.
    /// An element path gives the element's text.
    /// </summary>
    public class XMLSearcher : SearcherBase
    {
        protected override void Search(Stream stream, Dictionary<string, string> found)
        {
            // The key is the path as given and the value is its normalized form, made by joining
            // Split's segments with "/". A path listed twice makes ToDictionary throw.
            var wanted = Pathes.ToDictionary(p => p, p => string.Join("/", Split(p)));
            var settings = new XmlReaderSettings
            {
                CloseInput = false,
                DtdProcessing = DtdProcessing.Ignore,
                IgnoreComments = true
            };
            // With KnownEncoding set, the stream is decoded with that encoding and no
            // byte-order-mark detection. Both branches leave the caller's stream open.
            var reader = KnownEncoding != null
                ? XmlReader.Create(new StreamReader(stream, KnownEncoding, false, 4096, true), settings)
                : XmlReader.Create(stream, settings);
            using (reader)
            {
                var stack = new List<string>();
                while (reader.Read() && found.Count < wanted.Count)
                {
                    if (reader.NodeType != XmlNodeType.Element)
                        continue;
                    // The stack is cut to the current depth so it holds only ancestors. For
                    // example, an element at depth 2 keeps the first two names and adds its own,
                    // giving "A/B/C".
                    stack.RemoveRange(reader.Depth, stack.Count - reader.Depth);
                    stack.Add(reader.LocalName);
                    var elementPath = string.Join("/", stack);

                    if (reader.HasAttributes)
                    {
                        // Attributes are read before any content, because reading the content
                        // moves the reader past the element.
                        while (reader.MoveToNextAttribute())
                        {
                            var attributePath = elementPath + "/@" + reader.LocalName;
                            Put(wanted, found, attributePath, reader.Value);
                        }
                        reader.MoveToElement();
                    }

                    var elementWanted = wanted.Any(w => w.Value == elementPath && !found.ContainsKey(w.Key));
                    if (elementWanted)
                    {
                        var isEmpty = reader.IsEmptyElement;
                        // Reading the content consumes everything up to the end tag, and the
                        // element must hold text only.
                        var text = isEmpty ? string.Empty : reader.ReadElementContentAsString();
                        Put(wanted, found, elementPath, text);
                        // The reader has left the element, so its name is dropped from the stack.
                        if (!isEmpty)
                            stack.RemoveAt(stack.Count - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Fills every still-empty key whose normalized path equals path, so keys that normalize
        /// alike all get the value. A key that was already found keeps its first value.
        /// </summary>
        private static void Put(Dictionary<string, string> wanted, Dictionary<string, string> found, string path, string value)
        {
            foreach (var pair in wanted)
            {
                if (pair.Value == path && !found.ContainsKey(pair.Key))
                    found.Add(pair.Key, value);
            }
        }
    }
}
