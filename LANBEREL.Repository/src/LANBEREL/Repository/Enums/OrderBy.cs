namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Направление сортировки
  /// </summary>
  public enum OrderBy
  {
    /// <summary>
    /// По возрастанию
    /// </summary>
    Asc,
    /// <summary>
    /// По убыванию
    /// </summary>
    Desc
  }
}
