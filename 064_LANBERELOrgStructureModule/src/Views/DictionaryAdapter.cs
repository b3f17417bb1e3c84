namespace LANBEREL.OrgStructure.Module.Views
{
    /// <summary>
    /// A key and its display text for a dictionary item, such as a citizenship or an identity
    /// document type.
    /// </summary>
    internal class DictionaryAdapter
    {
        public DictionaryAdapter(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; protected set; }

        public string Value { get; protected set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
