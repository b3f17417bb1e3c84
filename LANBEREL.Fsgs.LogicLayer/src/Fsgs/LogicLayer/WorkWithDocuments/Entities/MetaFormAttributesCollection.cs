/*
 * Wraps a caller-supplied string dictionary so its entries can be read and written by
 * MetaFormSummaryAttributes values; each value is turned into its string key through
 * StringValueAttribute before the dictionary is touched.
 */
using System.Collections.Generic;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    /// <summary>
    /// Класс реализует интерфейс ISummaryAttributesCollection и определяет работу со свойствами, хранящимися в xml.
    /// </summary>
    public class MetaFormAttributesCollection : ISummaryAttributesCollection
    {
        private Dictionary<string, string> _attributes;

        public MetaFormAttributesCollection(Dictionary<string, string> attributes)
        {
            // The dictionary reference is stored as given, so writes through the indexer change
            // the caller's dictionary.
            _attributes = attributes;
        }

        public string this[MetaFormSummaryAttributes attribute]
        {
            get
            {
                var key = StringValueAttribute.GetStringValueFrom(attribute);
                // A missing key yields null instead of throwing.
                return _attributes.ContainsKey(key) ? _attributes.GetValueWithKey(key) : null;
            }
            set
            {
                var key = StringValueAttribute.GetStringValueFrom(attribute);

                if (_attributes.ContainsKey(key))
                {
                    // Removing the key first lets Add act as an overwrite, because Add throws on
                    // an existing key.
                    _attributes.Remove(key);
                }
                _attributes.Add(key, value);
            }
        }
    }
}
