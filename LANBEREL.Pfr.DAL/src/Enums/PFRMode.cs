using System;

namespace LANBEREL.Pfr.DAL.Enums
{
  /// <summary>
  /// Режимы для получения письма из СЭД ПФР
  /// </summary>
  [Flags]
  public enum PFRMode
  {
    /// <summary>
    /// Normal is 0, so it only means that no other mode is set. Test it with ==, because
    /// HasFlag(Normal) is always true.
    /// </summary>
    Normal = 0,
    /// <summary>
    /// Режим легкой проверки
    /// </summary>
    LightCheck = 1,
    /// <summary>
    /// Игнорировать ситуацию "Подпись была произведена сертификатом, вышедшим из срока действия".
    /// </summary>
    IgnoreSignaturesCerts = 2,

    /// <summary>
    /// Modes combine. For example, LightCheck | NoTagIfNoDocuments is 9.
    /// </summary>
    RetroConvertionWithOneSignature = 4,
    /// <summary>
    /// Не ставить тег Выплаты на случай извещений, если документов в письме нет
    /// </summary>
    NoTagIfNoDocuments = 8,
    
    /// <summary>
    /// Положить РСВ и АДВ в отдельные файлы
    /// </summary>
    PassRsvAdvSeparately = 0x10,
    WithUkLicense = 0x20
  }
}
