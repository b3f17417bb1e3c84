/*
 * Matches incoming messages attached to the connection given at construction, whose identifier is
 * copied then. The IsNotNull guard comes first in the &&, so Identifier is read only when it
 * passes.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class ReceivedInConnection : CompositeSpecification<IMessage>
	{
		private Guid _connectionId;

		public ReceivedInConnection(IConnection connection)
		{
			_connectionId = connection.Identifier;
		}

		#region ISpecification<IMessage> Members

		public override bool IsSatisfiedBy(IMessage candidate)
		{
			return candidate.Connection.IsNotNull() && (candidate.Connection.Identifier==_connectionId && candidate.Direction==MessageDirection.In);
		}

		#endregion
	}
}
