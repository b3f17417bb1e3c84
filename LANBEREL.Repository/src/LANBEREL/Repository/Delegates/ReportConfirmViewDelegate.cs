namespace LANBEREL.Repository.Delegates
{
  /// <summary>
  /// Делегат для отображения подтверждения показа результатов проверки
  /// Возвращает ответ - нужно ли показывать дополнительный регион или частное окно
  /// </summary>
  public delegate bool ReportConfirmViewDelegate(string viewName);
}
