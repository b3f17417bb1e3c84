/*
 * Anything that exposes a sequence of child entries, which the search uses to walk the tree.
 */
using System.Collections.Generic;

namespace LANBEREL.DictionaryRepository
{
    public interface IEntryWithChilds
    {
        IEnumerable<IDictionaryBaseEntry> Childs { get; }
    }
}
