namespace LANBEREL.Repository.CommonTypes
{
  /// <summary>
  /// Фабрика создания ИНН
  /// </summary>
  public interface IInnFactory
  {
    /// <summary>
    /// Возможно ли создать данный ИНН
    /// </summary>
    /// <param name="innString">Идентификационный номер налогоплательщика в строковом представлении</param>
    /// <returns>true - если возможно создать, false - если неизвестная внутренняя ошибка или ИНН в принципе не может существовать</returns>
    bool CanParce(string innString);
    /// <summary>
    /// Попытка создания ИНН на основании строкового представления
    /// </summary>
    /// <param name="innString">Идентификационный номер налогоплательщика в строковом представлении</param>
    /// <returns>Созданный объект либо null - в случае фатальной ошибки или ИНН не существует</returns>
    IInn Parce(string innString);
  }
}
