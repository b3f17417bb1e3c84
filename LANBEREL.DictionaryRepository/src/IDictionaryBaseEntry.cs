/*
 * Read-only entry: a key, a label, and extra parts looked up by DictionaryPartKey.
 */
namespace LANBEREL.DictionaryRepository
{
    public interface IDictionaryBaseEntry
    {
        string this[DictionaryPartKey key] { get; }
        string Label { get; }
        string Key { get; }
    }
}
