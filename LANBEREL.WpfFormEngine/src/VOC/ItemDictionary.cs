/*
 * Settings for one dictionary; CompoundDictionaryHost gives each one its own DictionaryHost, which
 * loads from it when Path is empty.
 */
namespace LANBEREL.WpfFormEngine.VOC
{
    public class ItemDictionary
    {
        public string DictionaryName { get; set; }
        public bool IsMask { get; set; }
        public int? MaskLenght { get; set; }
        public string Path { get; set; }
        public string XsdInfo { get; set; }
        public string KeyFilter { get; set; }
    }
}
