/*
 * A receive activity that reports how many messages it received and how many it did not.
 */
namespace LANBEREL.Edo.LogicLayer.Mail
{
	public interface IMailReceiveActivity : LANBEREL.Repository.Activities.IActivity
	{
		int ReceivedMessagesCount { get; }
		int NotReceivedMessagesCount { get; }
	}
}
