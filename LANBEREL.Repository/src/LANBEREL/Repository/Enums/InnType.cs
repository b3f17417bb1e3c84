namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Тип Инн
  /// </summary>
  public enum InnType
  {
    /// <summary>
    /// Юридический
    /// </summary>
    Legal,
    /// <summary>
    /// Физический (ифл)
    /// </summary>
    Individual
  }
}
