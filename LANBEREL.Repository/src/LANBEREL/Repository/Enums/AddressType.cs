namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Тип адреса
  /// </summary>
  public enum AddressType
  {
    /// <summary>
    /// По России
    /// </summary>
    RU = 1,
    /// <summary>
    /// Зарубежный
    /// </summary>
    Foreign = 2
  }
}
