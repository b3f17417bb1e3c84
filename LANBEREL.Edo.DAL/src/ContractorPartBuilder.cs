using System;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.DAL
{
    /// <summary>
    /// Creates empty contractor sub-entities for callers that fill them in afterwards. Each call
    /// returns a new instance, so callers never share one.
    /// </summary>
    public class ContractorPartBuilder:IContractorPartBuilder
    {
        #region IContractorPartBuilder Members
        /// <summary>
        /// A fresh Guid is assigned here, so two calls never yield the same identifier.
        /// </summary>
        public IPhoneNumberWithNote GetPhoneNumberEntity()
        {
            IPhoneNumberWithNote phone = new PhoneNumberWithNoteEntity()
                                             {
                                                 Identifier = Guid.NewGuid()
                                             };
            return phone;
        }

        public IRepresentative GetRepresentativeEntity()
        {
            IRepresentative representative = new RepresentativeEntity()
                                                 {
                                                     Identifier = Guid.NewGuid()
                                                 };
            return representative;
        }

        /// <summary>
        /// Unlike the other factory methods, no Identifier is set on the address.
        /// </summary>
        public IAddress GetAddressEntity()
        {
            IAddress address = new AddressEntity();
            return address;
        }

        public IRequisites GetRequisitesEntity()
        {
            IRequisites requisites = new RequisitesEntity()
            {
                Identifier = Guid.NewGuid()
            };
            return requisites;
        }
        #endregion
    }
}
