/*
 * Returns an INotifyMessageBuilder used to compose and send one notification.
 */
namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface INotifyIconBuilderFactory
    {
        INotifyMessageBuilder CreateNotifyBuilder();
    }
}
