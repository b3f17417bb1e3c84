/*
 * Entry that holds nested entries, so entries can form a tree.
 */
using System.Collections.Generic;

namespace LANBEREL.DictionaryRepository
{
    public interface IDictionaryEntry : IDictionaryBaseEntry
    {
        IEnumerable<IDictionaryEntry> EntriesCollection { get; }
    }
}
