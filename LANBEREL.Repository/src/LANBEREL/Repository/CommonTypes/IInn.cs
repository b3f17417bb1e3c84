using LANBEREL.Repository.Enums;
using System;

namespace LANBEREL.Repository.CommonTypes
{
  /// <summary>
  /// Идентификационный налоговый номер
  /// Рекомендации: Для создания экземпляров данного объекта использовать фабрику <see cref="InnFactory"/>, либо ее наследников
  /// </summary>
  public interface IInn : IComparable
  {
    /// <summary>
    /// Возвращает тип ИНН
    /// </summary>
    InnType Type { get; }
    /// <summary>
    /// Возвращает строковое представление ИНН
    /// </summary>
    string StringRepresentation { get; }
    /// <summary>
    /// Является ли данный ИНН идентичным, т.е. состоятельно равным (не просто строки равны, а все совпадает).
    /// Для тех, кто хочет переопределять метод Equals или ==
    /// Т.е.: реализация метода Equals или ==, не должна быть связана с данным методом
    /// </summary>
    /// <param name="otherInn">Другой ИНН для сравнения с данным</param>
    /// <returns>true - если идентичны</returns>
    bool IsEqualTo(IInn otherInn);
  }
}
