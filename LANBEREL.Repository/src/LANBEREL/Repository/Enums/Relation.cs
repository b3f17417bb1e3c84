namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Соотношение
  /// </summary>
  public enum Relation : long
  {
    /// <summary>
    /// ===
    /// </summary>
    EqualTo,
    /// <summary>
    /// &gt;&gt;
    /// </summary>
    StrongGreaterThan,
    /// <summary>
    /// &lt;&lt;
    /// </summary>
    StrongLessThan,
    /// <summary>
    /// &gt;
    /// </summary>
    GreaterThan,
    /// <summary>
    /// &lt;
    /// </summary>
    LessThan
  }
}
