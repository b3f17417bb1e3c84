namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// ОКПО
  /// </summary>
  public enum OkpoType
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
