/*
 * Builds message specifications by chaining small filters with And, with new objects on each call.
 * The connection-based methods start from ReceivedInConnection, which already requires incoming
 * direction, so InputMessages repeats that condition. Processing state separates the lists:
 * unprocessed messages to process, processed errored non-canceled messages to reprocess, and
 * processed errored messages regardless of cancellation.
 */
using System;
using LANBEREL.Edo.DAL.Specifications;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Utility.Specifications;
using LANBEREL.Edo.DAL.Entities;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class MessageSpecificationSet : IMessageSpecificationSet
	{
		#region Members

		public ISpecification<IMessage> GetAllErrorMessages()
		{
			// This filter has no connection limit, so it matches every incoming processed errored
			// message.
			return new InputMessages().And(new AllForProcessing());
		}
		
		public ISpecification<IMessage> ById(Guid id)
		{
			return new GetByIDSpecification<IMessage>( id );
		}

		public ISpecification<IMessage> ByRemoteMessageID ( long remoteId )
		{
			return new GetByRemoteIDSpecification( remoteId );
		}

		public ISpecification<IMessage> ReadyToSendForConnection( IConnection conn )
		{
			return new CreatedInConnection( conn ).And( new ReadyToSendMessages() );
		}

		public ISpecification<IMessage> MessagesToProcess( IConnection connection )
		{
			return new ReceivedInConnection(connection).And(new InputMessages()).And(new ReadyToProcessMessages());
		}

		public ISpecification<IMessage> NeedReprocessMessages(IConnection connection)
		{
			return new ReceivedInConnection(connection).And(new InputMessages()).And(new RequireToReprocessMessages());
		}

		public ISpecification<IMessage> GetAllForProcessing(IConnection connection)
		{
			return new ReceivedInConnection(connection).And(new InputMessages()).And(new AllForProcessing());
		}

		#endregion
	}
}
