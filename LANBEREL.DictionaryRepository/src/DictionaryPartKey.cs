/*
 * Values that pick which extra part of an entry the indexer returns.
 */
namespace LANBEREL.DictionaryRepository
{
    public enum DictionaryPartKey
    {
        Abbriviation,
        Note
    }
}
