using LANBEREL.Repository.Enums;
using System;

namespace LANBEREL.Repository.CommonTypes
{
  /// <summary>
  /// Основной государственный регистрационный номер
  /// Рекомендации: Для создания экземпляров данного объекта использовать фабрику <see cref="IOgrnFactory"/>, либо ее наследников
  /// </summary>
  public interface IOgrn : IComparable
  {
    /// <summary>
    /// Возвращает тип ОГРН
    /// </summary>
    OgrnType Type { get; }
    /// <summary>
    /// Возвращает строковое представление ОГРН
    /// </summary>
    string StringRepresentation { get; }
    /// <summary>
    /// Является ли данный ОГРН идентичным, т.е. состоятельно равным (не просто строки равны, а все совпадает).
    /// Для тех, кто хочет переопределять метод Equals или ==
    /// Т.е.: реализация метода Equals или ==, не должна быть связана с данным методом
    /// </summary>
    /// <param name="otherOgrn">Другой ОГРН для сравнения с данным</param>
    /// <returns>true - если идентичны</returns>
    bool IsEqualTo(IOgrn otherOgrn);
  }
}
