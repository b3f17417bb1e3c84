/*
 * Editable dictionary root: a settable label, editable entries and items, adding a keyed entry,
 * and removing every item.
 */
using System.Collections.Generic;

namespace LANBEREL.DictionaryRepository
{
    public interface IXmlEditableDictionary : IXmlDictionary, IEntryWithChilds
    {
        new string Label { get; set; }
        new IEnumerable<IEditableDicEntry> EntriesCollection { get; }
        IEnumerable<IEditableDicBaseEntry> Items { get; }
        IEditableDicEntry AddEntry(string key, string label);
        void RemoveAllItems();
    }
}
