using LANBEREL.Repository.Enums;
using System;

namespace LANBEREL.Repository.CommonTypes
{
  /// <summary>
  /// Всероссийский классификатор предприятий и организаций
  /// Рекомендации: Для создания экземпляров данного объекта использовать фабрику <see cref="IOkpoFactory"/>, либо ее наследников
  /// </summary>
  public interface IOkpo : IComparable
  {
    /// <summary>
    /// Возвращает тип ОКПО
    /// </summary>
    OkpoType Type { get; }
    /// <summary>
    /// Возвращает строковое представление ОКПО
    /// </summary>
    string StringRepresentation { get; }
    /// <summary>
    /// Является ли данный ОКПО идентичным, т.е. состоятельно равным (не просто строки равны, а все совпадает).
    /// Для тех, кто хочет переопределять метод Equals или ==
    /// Т.е.: реализация метода Equals или ==, не должна быть связана с данным методом
    /// </summary>
    /// <param name="otherOgrn">Другой ОКПО для сравнения с данным</param>
    /// <returns>true - если идентичны</returns>
    bool IsEqualTo(IOkpo otherOgrn);
  }
}
