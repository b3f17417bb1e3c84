using System;
using System.Runtime.Serialization;

namespace FiasProxy.Entities
{
    /// <summary>
    /// An address object of the address register (FIAS): a region, district, city, locality,
    /// planning structure or street.
    /// </summary>
    [DataContract(Name = "AddressObject", Namespace = "http://schemas.datacontract.org/2004/07/FiasProxy.Entities")]
    public class AddressObject
    {
        [DataMember]
        public Guid Identifier { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The short type name, such as "ул" or "г".
        /// </summary>
        [DataMember]
        public string TypeName { get; set; }

        /// <summary>
        /// Two-digit code of the region the object lies in, such as "77".
        /// </summary>
        [DataMember]
        public string RegionCode { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        /// <summary>
        /// The object's code in the older classifier (KLADR).
        /// </summary>
        [DataMember]
        public string KladrCode { get; set; }
    }
}
