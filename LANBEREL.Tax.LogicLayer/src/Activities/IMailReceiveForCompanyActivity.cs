using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Интерфейс групповой активности прием входящей почты
    /// </summary>
    public interface IMailReceiveForCompanyActivity : IForCompanyActivity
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
