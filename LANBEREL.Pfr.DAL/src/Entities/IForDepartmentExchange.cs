namespace LANBEREL.Pfr.DAL.Entities
{
  /// <summary>
  /// Internal, so setting the department code stays inside this assembly.
  /// </summary>
  internal interface IForDepartmentExchange
  {
    /// <summary>
    /// Устанавливает код департамента.
    /// </summary>
    /// <param name="depCode"></param>
    void SetDepartmentCode(string depCode);
  }
}
