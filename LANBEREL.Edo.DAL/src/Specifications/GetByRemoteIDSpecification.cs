/*
 * Matches messages by remote message id. A message with no remote id never matches, even when the
 * sought id is zero, because a missing value is not treated as zero.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Specifications;

namespace LANBEREL.Edo.DAL.Specifications
{
	public class GetByRemoteIDSpecification : CompositeSpecification<IMessage> 
	{
		private long _remoteId;

		public GetByRemoteIDSpecification( long remoteId )
		{
			_remoteId = remoteId;
		}

		public override bool IsSatisfiedBy(IMessage candidate)
		{
			if ( candidate.RemoteMessageId.HasValue )
			{
				return candidate.RemoteMessageId.Value == _remoteId;
			}

			return false;
		}
	}
}
