namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Информация, полученная после проверки новой почты
  /// </summary>
  public interface ICheckNewMailActivity : IActivity
  {
    /// <summary>
    /// Есть ли новые письма на сервере по отношению к посчитанному количеству
    /// </summary>
    bool HaveNewMessages { get; }
    /// <summary>
    /// Общее количество сообщений на почтовом сервере
    /// </summary>
    int NewMessagesCount { get; }
  }
}
