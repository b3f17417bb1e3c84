namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// Защита документа
  /// </summary>
  public enum CryptMode
  {
    /// <summary>
    /// Tells for whom the document is protected: the agency or the transport operator.
    /// </summary>
    ToDepartment = 0,
    ToTransporter = 1
  }
}
