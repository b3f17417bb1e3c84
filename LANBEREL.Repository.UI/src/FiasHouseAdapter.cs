/*
 * Presents a FIAS house to the Houses list, showing its number as the name with an empty
 * abbreviation.
 */
using FiasProxy.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Repository.UI
{
    internal class FiasHouseAdapter : BindableBaseAdapter<House>
    {
        public FiasHouseAdapter() { }
        public FiasHouseAdapter(House item)
        {
            AdaptedItem = item;
        }
        public string Name
        {
            get { return AdaptedItem.Number; }
        }

        public string Abbreviation
        {
            get { return string.Empty; }
        }
    }
}
