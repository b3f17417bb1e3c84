namespace LANBEREL.Repository.Activities
{
  /// <summary>
  /// Как бы подписка для необходимости останавливки активности
  /// </summary>
  /// <returns>true - если нужно остановить</returns>
  public delegate bool NeedCancelDelegate();
}
