using LANBEREL.Repository.Activities;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Интерфейс активности по приему документов из ящика
    /// </summary>
    public interface IMailReceiveActivity: IActivity
    {
        /// <summary>
        /// Кол-во принятых документов
        /// </summary>
        int ReceivedCount { get; }

        /// <summary>
        /// Кол-во не принятых документов
        /// </summary>
        int NotReceivedCount { get; }
    }
}
