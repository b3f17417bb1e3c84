namespace LANBEREL.Repository.CommonTypes
{
  /// <summary>
  /// Фабрика создания ОГРН
  /// </summary>
  public interface IOgrnFactory
  {
    /// <summary>
    /// Возможно ли создать данный ОГРН
    /// </summary>
    /// <param name="ogrnString">Номер записи государственной регистрации в строковом представлении</param>
    /// <returns>true - если возможно создать, false - если неизвестная внутренняя ошибка или ОГРН в принципе не может существовать</returns>
    bool CanParce(string ogrnString);
    /// <summary>
    /// Попытка создания ОГРН на основании строкового представления
    /// </summary>
    /// <param name="ogrnString">Номер записи государственной регистрации в строковом представлении</param>
    /// <returns>Созданный объект либо null - в случае фатальной ошибки или ОГРН не существует</returns>
    IOgrn Parce(string ogrnString);
  }
}
