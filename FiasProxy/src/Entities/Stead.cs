/*
 * The identifier member here is named Identifier, unlike House's FiasIdentifier. Data member names
 * come from the property names, so each must match the service contract.
 */
using System;
using System.Runtime.Serialization;

namespace FiasProxy.Entities
{
    /// <summary>
    /// A land plot of the register.
    /// </summary>
    [DataContract(Name = "Stead", Namespace = "http://schemas.datacontract.org/2004/07/FiasProxy.Entities")]
    public class Stead
    {
        [DataMember]
        public Guid Identifier { get; set; }

        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public string PostalCode { get; set; }
    }
}
