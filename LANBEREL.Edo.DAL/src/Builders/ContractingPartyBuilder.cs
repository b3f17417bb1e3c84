/*
 * Fluent builder for a contracting party. Each setter writes onto the wrapped entity and returns
 * the same builder, so contact data and identity data can be chained in one expression.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Edo.DAL.Builders
{
    internal class ContractingPartyBuilder : BaseEntityBuilder<IContractingParty>, IContractingPartyBuilder
    {
        public ContractingPartyBuilder(IContractingParty connPart)
            : base(connPart)
        {
        }

        public IContractingPartyBuilder SetCommonProperties(String mail, String identifier)
        {
            _entity.Email = mail;
            _entity.AbonentIdentifier = identifier;
            return this;
        }

        /// <summary>
        /// Forwards the four values to the entity's SetLegal. How legal data relates to individual
        /// data set by SetAbonentIndividual is decided by the entity, not by this builder.
        /// </summary>
        public IContractingPartyBuilder SetAbonentLegal(String inn, String organizationName, string kpp, string ogrn)
        {
            _entity.SetLegal(inn, organizationName, kpp, ogrn);
            return this;
        }

        public IContractingPartyBuilder SetAbonentIndividual(String inn, String firstName, String lastName, String middleName, string ogrn)
        {
            _entity.SetIndividual(inn, firstName, lastName, middleName, ogrn);
            return this;
        }
    }
}
