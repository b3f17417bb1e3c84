using System;

namespace LANBEREL.Repository.DTO
{
  /// <summary>
  /// Представляет контент, полученный в результате запроса
  /// </summary>
  public interface IContentDTO
  {
    /// <summary>
    /// Контент
    /// </summary>
    Byte[] Content { get; }
    /// <summary>
    /// Количество оставшихся байт
    /// </summary>
    Int64 RemainingBytesCount { get; }
  }
}
