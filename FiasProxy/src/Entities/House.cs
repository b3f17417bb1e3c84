/*
 * Data contract for a house returned by the address register service. The contract name and
 * namespace must match the service's so that the members bind when replies are read.
 */
using System;
using System.Runtime.Serialization;

namespace FiasProxy.Entities
{
    [DataContract(Name = "House", Namespace = "http://schemas.datacontract.org/2004/07/FiasProxy.Entities")]
    public class House
    {
        /// <summary>
        /// The house's identifier in the register.
        /// </summary>
        [DataMember]
        public Guid FiasIdentifier { get; set; }

        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public string PostalCode { get; set; }
    }
}
