namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
  /// <summary>
  /// стратегия проверки позиции для отображения ресурса
  /// </summary>
  public  class ResourcePositionCheck : IPositionCheckStrategy
  {
    /// <summary>
    /// Any assigned position, including 0, counts as placed.
    /// </summary>
    public bool Check(ISectionInfo sectionInfo)
    {
      return sectionInfo.Position != null;
    }
  }
}
