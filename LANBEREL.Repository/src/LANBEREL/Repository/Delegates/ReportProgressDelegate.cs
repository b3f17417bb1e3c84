namespace LANBEREL.Repository.Delegates
{
  /// <summary>
  /// Событие на выполнении длительной операции
  /// </summary>
  /// <param name="progressMessage">Текст сообщения описывающего процесс операции</param>
  public delegate void ReportProgressDelegate(string progressMessage);
}
