namespace LANBEREL.DictionaryRepository
{
    /// <summary>
    /// One entry of a dictionary as read by <see cref="DictionaryReader"/>: a numeric code and its texts.
    /// </summary>
    public class DictionaryRecord
    {
        public uint Key { get; set; }

        public string Label { get; set; }

        public string Abbreviation { get; set; }

        public string Note { get; set; }
    }
}
