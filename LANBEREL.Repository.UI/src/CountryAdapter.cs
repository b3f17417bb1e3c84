/*
 * Wraps a country dictionary record for display, exposing its label as Name, its key as Code and
 * its abbreviation as is; the parameterless constructor sets no record.
 */
using LANBEREL.DictionaryRepository;

namespace LANBEREL.Repository.UI
{
    public class CountryAdapter : LANBEREL.Utility.MVVM.BindableBaseAdapter<DictionaryRecord>
    {
        public CountryAdapter()
        { }

        public CountryAdapter(DictionaryRecord item)
        {
            AdaptedItem = item;
        }

        public string Name { get { return AdaptedItem.Label; } }
        public uint Code { get { return AdaptedItem.Key; } }
        public string Abbreviation { get { return AdaptedItem.Abbreviation; } }
    }
}
