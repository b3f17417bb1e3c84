/*
 * Gets an IDictionary either from a tag and XSD info text or from an ItemDictionary, and also
 * streams a dictionary slice for a related path.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LANBEREL.WpfFormEngine.VOC
{
    public interface IDictionaryFabric
    {
        /// <summary>
        /// По переданному Tag ищет словарь
        /// </summary>
        IDictionary GetDictionary(String Tag, string xsdInfo);

        IDictionary GetDictionary(ItemDictionary dicItem);
        Stream GetDictionarySlice(string relatedPath);
    }
}
