/*
 * A dictionary value that is itself a group, with loaded child values, key lookup, a loaded flag
 * and an expand state.
 */
using System.Collections.Generic;
using System.Collections;
namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    /// <summary>
    /// Обозначает группу к справочнику
    /// </summary>
    public interface IMultiLevelDictionary : IDictionaryValue
    {
        IEnumerable<IDictionaryValue> LoadedContent { get; }

        bool ConteinsKey(string key);

        bool IsLoadedItems { get; }

        bool IsExpand { get; set; }
    }
}
