/*
 * A plain, mutable address record that implements IAddress. Each of its twelve backing fields is
 * exposed through a get/set property with no validation, and IsEqual compares two addresses field
 * by field. The parameterless constructor leaves every string null and AddressType at its default
 * enum value. Callers fill only the parts they need: ContractingPartyEntity.FillFromSettings, for
 * example, sets the juridical address but never touches Country or ForeignAddress.
 */
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class AddressEntity : IAddress
    {
        private AddressType _addressType;
        private string _index;
        private string _region;
        private string _area;
        private string _city;
        private string _inhabitedLocality;
        private string _street;
        private string _home;
        private string _housing;
        private string _apartment;
        private string _country;
        private string _foreignAddress;

        public AddressEntity() { }

        public AddressType AddressType
        {
            get { return _addressType; }
            set { _addressType = value; }
        }

        public string Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public string Region
        {
            get { return _region; }
            set { _region = value; }
        }

        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }

        public string City
        {
            get { return _city; }
            set { _city = value; }
        }

        public string InhabitedLocality
        {
            get { return _inhabitedLocality; }
            set { _inhabitedLocality = value; }
        }

        public string Street
        {
            get { return _street; }
            set { _street = value; }
        }

        public string Home
        {
            get { return _home; }
            set { _home = value; }
        }

        public string Housing
        {
            get { return _housing; }
            set { _housing = value; }
        }

        public string Apartment
        {
            get { return _apartment; }
            set { _apartment = value; }
        }

        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }

        public string ForeignAddress
        {
            get { return _foreignAddress; }
            set { _foreignAddress = value; }
        }

        /// <summary>
        /// Compares all twelve fields with the other address, returns false at the first mismatch,
        /// and returns true only if every field matches. Strings are compared with ordinal,
        /// case-sensitive ==, so "Moscow" and "moscow" differ. A null field equals only null, never
        /// an empty string. The argument must not be null, because its AddressType is read at the
        /// first check.
        /// </summary>
        public bool IsEqual(IAddress address)
        {
            // The enum is checked first and the strings after it in alphabetical order of property
            // name; this order only changes which mismatch ends the method, not the result.
            if (AddressType != address.AddressType)
                return false;

            if (Apartment != address.Apartment)
                return false;

            if (Area != address.Area)
                return false;

            if (City != address.City)
                return false;

            if (Country != address.Country)
                return false;

            if (ForeignAddress != address.ForeignAddress)
                return false;

            if (Home != address.Home)
                return false;

            if (Housing != address.Housing)
                return false;

            if (Index != address.Index)
                return false;

            if (InhabitedLocality != address.InhabitedLocality)
                return false;

            if (Region != address.Region)
                return false;

            if (Street != address.Street)
                return false;

            return true;
        }
    }
}
