/*
 * Service contract for getting dictionaries read-only or for editing, saving edited ones, checking
 * edit rights, and searching a dictionary's entries by string.
 */
using System.Collections.Generic;

namespace LANBEREL.DictionaryRepository
{
    public interface ISerializableDictionaryService
    {
        IXmlDictionary GetDictionaryByName(string name);
        IXmlEditableDictionary GetDictionaryForEdit(string dictionaryName);
        void SaveDictionary(string name, IXmlEditableDictionary dictionaryToSave);
        bool CanEditDictionary(string name);
        IEnumerable<IDictionaryBaseEntry> SearchElements(string dictionaryName, string searchingString);
    }
}
