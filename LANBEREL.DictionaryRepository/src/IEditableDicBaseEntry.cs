/*
 * Redeclares an entry's label and key with setters so both can be changed.
 */
namespace LANBEREL.DictionaryRepository
{
    public interface IEditableDicBaseEntry : IDictionaryBaseEntry
    {
        new string Label { get; set; }
        new string Key { get; set; }
    }
}
