/*
 * Editable entry whose nested entries are editable too and which creates child entries from a key
 * and a label.
 */
using System.Collections.Generic;

namespace LANBEREL.DictionaryRepository
{
    public interface IEditableDicEntry : IEditableDicBaseEntry , IDictionaryEntry
    {
        new IEnumerable<IEditableDicEntry> EntriesCollection { get; }
        IEditableDicEntry AddEntry(string key, string label);
    }
}
