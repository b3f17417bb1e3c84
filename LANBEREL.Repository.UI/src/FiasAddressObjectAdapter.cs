/*
 * Presents a FIAS address object to the filter lists, showing its Name and using its TypeName as
 * the abbreviation.
 */
using FiasProxy.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Repository.UI
{
    internal class FiasAddressObjectAdapter : BindableBaseAdapter<AddressObject>
    {
        public FiasAddressObjectAdapter() { }
        public FiasAddressObjectAdapter(AddressObject item)
        {
            AdaptedItem = item;
        }
        public string Name
        {
            get { return AdaptedItem.Name; }
        }

        public string Abbreviation
        {
            get { return AdaptedItem.TypeName; }
        }
    }
}
