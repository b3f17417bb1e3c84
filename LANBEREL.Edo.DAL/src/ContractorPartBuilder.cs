/*
 * Factory for the contact, representative, address and requisites entities of a contractor, each
 * returned behind its interface as a new instance.
 */
using System;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.DAL
{
    public class ContractorPartBuilder:IContractorPartBuilder
    {
        #region IContractorPartBuilder Members
        public IPhoneNumberWithNote GetPhoneNumberEntity()
        {
            // A new random Guid is assigned on each call, so each returned entity gets its own
            // Identifier.
            return new PhoneNumberWithNoteEntity()
                                             {
                                                 Identifier = Guid.NewGuid()
                                             };
        }

        public IRepresentative GetRepresentativeEntity()
        {
            return new RepresentativeEntity()
                                                 {
                                                     Identifier = Guid.NewGuid()
                                                 };
        }

        public IAddress GetAddressEntity()
        {
            // Unlike the other three factories, no Identifier is assigned here; the entity keeps
            // whatever AddressEntity sets by itself.
            return new AddressEntity();
        }

        public IRequisites GetRequisitesEntity()
        {
            return new RequisitesEntity()
            {
                Identifier = Guid.NewGuid()
            };
        }
        #endregion
    }
}
