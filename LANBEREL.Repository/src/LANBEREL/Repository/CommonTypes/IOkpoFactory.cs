namespace LANBEREL.Repository.CommonTypes
{
  /// <summary>
  /// Фабрика создания ОКПО
  /// </summary>
  public interface IOkpoFactory
  {
    /// <summary>
    /// Возможно ли создать данный ОКПО
    /// </summary>
    /// <param name="okpoString">Всероссийский классификатор предприятий и организаций в строковом представлении</param>
    /// <returns>true - если возможно создать, false - если неизвестная внутренняя ошибка или ОКПО в принципе не может существовать</returns>
    bool CanParce(string okpoString);
    /// <summary>
    /// Попытка создания ОКПО на основании строкового представления
    /// </summary>
    /// <param name="okpoString">Всероссийский классификатор предприятий и организаций в строковом представлении</param>
    /// <returns>Созданный объект либо null - в случае фатальной ошибки или ОКПО не существует</returns>
    IOkpo Parce(string okpoString);
  }
}
