/*
 * Read-only dictionary root: a label, top-level groups and entries, its children, and a stream
 * form used when saving.
 */
using System.Collections.Generic;
using System.IO;

namespace LANBEREL.DictionaryRepository
{
    public interface IXmlDictionary : IEntryWithChilds
    {
        string Label { get; }
        IEnumerable<IDictionaryGroup> GroupsCollection { get; }
        IEnumerable<IDictionaryEntry> EntriesCollection { get; }
        Stream ToStream();
    }
}
