namespace LANBEREL.GetInnServiceProxy.Utils
{
    /// <summary>
    /// Запись справочника (код и наименование) для выбора в списке
    /// </summary>
    public class DictionaryAdapter
    {
        public DictionaryAdapter(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; protected set; }

        public string Value { get; protected set; }
    }
}
