namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// ОГРН
  /// </summary>
  public enum OgrnType
  {
    /// <summary>
    /// Для индивидуального предпринимателя
    /// </summary>
    Individual,
    /// <summary>
    /// Для юридических лиц
    /// </summary>
    Legal
  }
}
