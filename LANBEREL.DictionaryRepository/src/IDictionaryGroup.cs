/*
 * Entry that holds nested groups as well as nested entries.
 */
using System.Collections.Generic;

namespace LANBEREL.DictionaryRepository
{
    public interface IDictionaryGroup : IDictionaryEntry
    {
        IEnumerable<IDictionaryGroup> GroupsCollection { get; }
    }
}
