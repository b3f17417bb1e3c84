/*
 * Storage contract: streams for whole dictionaries or for slices by path, store type and folder
 * lookup, saving, and an edit-permission check.
 */
using System.IO;

namespace LANBEREL.DictionaryRepository
{
    public interface IDictionaryRepository
    {
        Stream GetDictionary(string name);
        string GetPathToDoctionaries(DictionaryStoreType storeType);
        DictionaryStoreType GetDictionaryStoreType(string dictionaryName);
        Stream GetDictionarySlice(string relatedPath);
        void SaveDictionary(string name, Stream dicContent);
        bool CanEditDictionary(string name);
    }
}
