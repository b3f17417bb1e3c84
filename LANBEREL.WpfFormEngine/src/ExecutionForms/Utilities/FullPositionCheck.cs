namespace LANBEREL.WpfFormEngine.ExecutionForms.Utilities
{
  /// <summary>
  /// стратегия проверки позиции для полной ф.произвольного вывода 
  /// </summary>
  public class FullPositionCheck : IPositionCheckStrategy
  {
    /// <summary>
    /// A null position and position 0 both mean the section is not placed.
    /// </summary>
    public bool Check(ISectionInfo sectionInfo)
    {
      return !(sectionInfo.Position == 0 || sectionInfo.Position == null);
    }
  }
}
