/*
 * Matches messages whose connection has the identifier of the connection passed in. Only that Guid
 * is copied at construction, and unlike ReceivedInConnection, direction is not tested.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
    public class CreatedInConnection : CompositeSpecification<IMessage>
    {
        private Guid _connectionId;

        public CreatedInConnection(IConnection connection)
        {
            _connectionId = connection.Identifier;
        }

        #region ISpecification<IMessage> Members

        public override bool IsSatisfiedBy(IMessage candidate)
        {
            return candidate.Connection.Identifier == _connectionId;
        }

        #endregion
    }
}
