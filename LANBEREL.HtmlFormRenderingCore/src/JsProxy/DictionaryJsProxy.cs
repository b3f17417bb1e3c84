/*
 * Serves entries of named XML directories to JavaScript as JSON. Without a condition it returns
 * one level of the entry tree, reached by walking a '/'-separated key path from the root; with a
 * condition it returns the service's search results. Either list can then be narrowed to a
 * comma-separated set of keys. Each element carries its full key path and whether it can be
 * expanded, so the page can request the next level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.DictionaryRepository;
using Newtonsoft.Json;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Делегат для работы со справочниками.
    /// </summary>
    internal class DictionaryJsProxy : IDictionaryJsProxy
    {
        /// <summary>
        /// Разделитель в пути к элементу справочника.
        /// </summary>
        private const char PathDelimiter = '/';

        /// <summary>
        /// Сервис работы со справочникам.
        /// </summary>
        private readonly ISerializableDictionaryService _dictionaryService;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public DictionaryJsProxy(ISerializableDictionaryService dictionaryService)
        {
            _dictionaryService = dictionaryService;
        }

        /// <summary>
        /// Получить выбранный элемент.
        /// </summary>
        public string GetDictionaryData(string dictionaryName, string selectedKeyPath, string condition, string keysFilter)
        {
            // The check ignores case: "regions" becomes "regions.xml", while "Regions.XML" is kept
            // unchanged.
            if (!dictionaryName.ToLower().EndsWith(".xml"))
                dictionaryName += ".xml";

            var dictionary = _dictionaryService.GetDictionaryByName(dictionaryName);
            if (dictionary == null)
                throw new Exception(string.Format("Не удалось загрузить справочник {0}", dictionaryName));

            var dictionaryEntries = new List<IDictionaryBaseEntry>();
            // When a condition is given, selectedKeyPath is not walked but is still prefixed to
            // each PathToElement below.
            if (string.IsNullOrEmpty(condition))
            {
                if (dictionary.Childs != null)
                    dictionaryEntries.AddRange(dictionary.Childs);
                if (!string.IsNullOrEmpty(selectedKeyPath))
                {
                    // For "a/b", the entry with key "a" is found among the roots and the list
                    // becomes its children; then "b" is found among those and the list becomes b's
                    // children. An empty segment, as in "a//b" or a trailing '/', looks for key ""
                    // and throws unless such a key exists.
                    foreach (var pathPart in selectedKeyPath.Split(PathDelimiter))
                    {
                        var currEntry = dictionaryEntries.FirstOrDefault(e => e.Key == pathPart);
                        if (currEntry == null)
                            throw new Exception(string.Format("Не найден элемент с ключом {0}", pathPart));
                        // An entry that is not IEntryWithChilds yields an empty list, so any
                        // further path segment after it throws "not found".
                        dictionaryEntries = GetEntryChilds(currEntry).ToList();
                    }
                }
            }
            else
                dictionaryEntries = _dictionaryService.SearchElements(dictionaryName, condition).ToList();

            if (!string.IsNullOrEmpty(keysFilter))
            {
                // Keys are trimmed and then compared exactly: "a, b" keeps entries with keys "a"
                // and "b" only.
                var needKeys = keysFilter.Split(',').Select(e => e.Trim()).ToList();
                dictionaryEntries = dictionaryEntries.Where(e => needKeys.Contains(e.Key)).ToList();
            }
            return JsonConvert.SerializeObject(new DictionaryData
            {
                Title = dictionary.Label,
                Elements = dictionaryEntries != null
            ? dictionaryEntries.Select(e => new DictionaryElement()
                {
                    HasChilds = e is DeSerializationExternalEntry || GetEntryChilds(e).Any(),
                    Key = e.Key,
                    Value = e.Label,
                    PathToElement = !string.IsNullOrEmpty(selectedKeyPath) ? string.Format("{0}{1}{2}", selectedKeyPath, PathDelimiter, e.Key) : e.Key,
                    Abbreviation = e[DictionaryPartKey.Abbriviation]
                }).ToArray():null});
        }

        /// <summary>
        /// Получить дочерние элементы.
        /// </summary>
        private IEnumerable<IDictionaryBaseEntry> GetEntryChilds(IDictionaryBaseEntry entry)
        {
            return !(entry is IEntryWithChilds) ? Enumerable.Empty<IDictionaryBaseEntry>() : ((IEntryWithChilds)entry).Childs;
        }
    }
}
