using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Активность по отправки письма в техподдержку
    /// </summary>
    public interface ILetterToSupportActivity : IActivity
    {
        /// <summary>
        /// Признак того, что отправка письма прошла успешно
        /// </summary>
        bool IsLetterSendSuccess { get; }
    }
}
