namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Активность, которая предназначена для отправки документа
  /// </summary>
  public interface IDocumentSendActivity : IActivity
  {
    /// <summary>
    /// Верна ли отправка документа
    /// </summary>
    bool IsDocumentSendCorrect { get; }
  }
}
