/*
 * Loads dictionaries through an IDictionaryRepository, deserializes them with
 * DeSerializationDictionary.Load and caches one instance per name. Load is given a callback that
 * resolves further dictionary names, with backslash-separated names read as slices. Reading,
 * editing and search all go through the cached instance, so changes made to an object returned for
 * editing are seen by later readers. Search walks inner entries fully but descends into external
 * entries only where their keys lead toward the search string.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;


namespace LANBEREL.DictionaryRepository
{
    public class SerializableDictionaryService : ISerializableDictionaryService
    {
        private Assembly _currentAssembly;
        /// <summary>
        /// Keyed by the exact name string using the default, case-sensitive comparer.
        /// </summary>
        private ConcurrentDictionary<string, IXmlDictionary> _cache;
        private IDictionaryRepository _dictionaryRepository;

        public SerializableDictionaryService(IDictionaryRepository dictionaryRepository)
        {
            _currentAssembly = Assembly.GetExecutingAssembly();
            _cache = new ConcurrentDictionary<string, IXmlDictionary>();
            _dictionaryRepository = dictionaryRepository;
        }

        public IXmlDictionary GetDictionaryByName(string name)
        {
            return GetDictionary(name);
        }

        public void SaveDictionary(string name, IXmlEditableDictionary dictionaryToSave)
        {
            // A null dictionary is silently ignored. The serialized stream is disposed after the
            // repository has saved it.
            if (dictionaryToSave != null)
                using(var memstream = dictionaryToSave.ToStream())
                {
                    _dictionaryRepository.SaveDictionary(name, memstream);
                }
        }

        public IXmlEditableDictionary GetDictionaryForEdit(string dictionaryName)
        {
            if (CanEditDictionary(dictionaryName))
                return GetDictionary(dictionaryName) as IXmlEditableDictionary;
            throw new Exception("Данный справочник недоступен для редактирования");
        }

        public bool CanEditDictionary(string name)
        {
            return _dictionaryRepository.CanEditDictionary(name);
        }

        public IEnumerable<IDictionaryBaseEntry> SearchElements(string dictionaryName, string searchingString)
        {
            var childs = GetDictionary(dictionaryName).Childs.ToList();
            return SearchElementsInChilds(childs, searchingString);
        }

        private IEnumerable<IDictionaryBaseEntry> SearchElementsInChilds(IEnumerable<IDictionaryBaseEntry> childs,
            string searchingString)
        {
            // Results come in order: inner matches together with their subtrees, then matching
            // external entries, then results from descending into external entries.
            var result = SearchInInnerChilds(childs, searchingString).ToList();
            var externalEntries = childs.Where(c => IsExternalEntry(c)).ToList();
            result.AddRange(externalEntries.Where(c => EntryFilter(c,searchingString)));

            // An external key qualifies if the search starts with it, or if every character after
            // its common prefix with the search is '0'. For search "1234", key "1200" gives common
            // 2, "12"+"00" = key, so it qualifies; key "1300" gives "1"+"000" ≠ key, so it does
            // not.
            var filteredCollection = externalEntries.Where(c => searchingString.StartsWith(c.Key) || c.Key.Substring(0, GetSameStartSymbolsCount(c.Key, searchingString)) + new string('0', c.Key.Length - GetSameStartSymbolsCount(c.Key, searchingString)) == c.Key).ToList();
            // When some qualifying key equals the search exactly, no descent happens, so that
            // entry's children are not searched.
            if (!filteredCollection.Any(c => c.Key == searchingString) && filteredCollection.Any())
            {
                result.AddRange(SearchElementsInChilds(filteredCollection.Where(e => e is IEntryWithChilds).SelectMany(e => ((IEntryWithChilds)e).Childs).ToList(), searchingString));
            }

            return result;
        }

        private IEnumerable<IDictionaryBaseEntry> SearchInInnerChilds(IEnumerable<IDictionaryBaseEntry> childs,
            string searchingString)
        {
            var searchResult = new List<IDictionaryBaseEntry>();
            var innerEntries = childs.Where(c => !IsExternalEntry(c)).ToList();

            foreach (var entry in innerEntries)
            {
                if (EntryFilter(entry, searchingString))
                    searchResult.Add(entry);


                if (entry is IEntryWithChilds)
                    searchResult.AddRange(SearchElementsInChilds(((IEntryWithChilds)entry).Childs.ToList(), searchingString));
            }

            return searchResult;
        }

        private bool EntryFilter(IDictionaryBaseEntry entry, string searchingString)
        {
            // Key match is a StartsWith test; label match is a substring test after lowering both
            // strings. Entries with a null label can match only by key.
            return entry.Key.StartsWith(searchingString) || entry.Label != null && entry.Label.ToLower().Contains(searchingString.ToLower());
        }

        private bool IsExternalEntry(IDictionaryBaseEntry entry)
        {
            return entry is DeSerializationExternalEntry;
        }

        private int GetSameStartSymbolsCount(string s1, string s2)
        {
            // Counts the leading characters the two strings share, up to s1's length. For example,
            // ("1200","1234") gives 2, ("12","1234") gives 2, and ("1234","12") gives 2.
            for (int i = 0; i < s1.Length; i++)
            {
                if(s2.Length == i || s2[i] != s1[i])
                    return i;
            }

            return s1.Length;
        }

        private IXmlDictionary GetDictionary(string dictionaryName)
        {
            // Checking and then storing is not one atomic step, so two concurrent first calls may
            // both load, and the later assignment replaces the earlier one.
            if (!_cache.ContainsKey(dictionaryName))
                using(var stream = GetDictionaryStreamByName(dictionaryName))
                {
                    _cache[dictionaryName] = DeSerializationDictionary.Load(stream, dicName => GetDictionaryStreamByName(dicName));
                }
            return _cache[dictionaryName];
        }

        private Stream GetDictionaryStreamByName(string name)
        {
            if (!IsSlice(name))
                return _dictionaryRepository.GetDictionary(name);
            return _dictionaryRepository.GetDictionarySlice(name);
        }

        private bool IsSlice(string name)
        {
            // A name is a slice when it has more than one non-empty backslash-separated segment:
            // "Regions\North" is a slice, while "Regions" and "\Regions" are not.
            return name.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries).Count() > 1;
        }
    }
}
