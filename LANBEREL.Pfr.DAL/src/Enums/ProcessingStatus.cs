/*
 * Processing states of a queue item, backed by a byte; Process is 0.
 */
namespace LANBEREL.Pfr.DAL.Enums
{
  /// <summary>
  /// Статус обработки
  /// </summary>
  public enum ProcessingStatus : byte
  {
    Process,
    Suspended,
    Downloading,
    Hide,
    New,
    Sent,
    Error,
    Completed
  }
}
