/*
 * Finds dictionary values by key and reports whether a key exists; FindPath exposes the
 * multi-level groups involved.
 */
using System.Collections.Generic;
using LANBEREL.WpfFormEngine.VOC.Templates;

namespace LANBEREL.WpfFormEngine.VOC
{
    /// <summary>
    /// Интерфейс для поиска по справочнику
    /// </summary>
    public interface IDictionaryFindItem
    {
        IDictionaryValue Find(string Key);
        IEnumerable<IMultiLevelDictionary> FindPath { get; }
        bool ConteinsKey(string Key);
    }
}
