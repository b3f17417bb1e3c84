/*
 * Bit flags for exchange categories, which combine bitwise: PFRMailing with Viewed gives 0x401.
 * None, with value 0, means no category is set.
 */
using System;

namespace LANBEREL.Pfr.DAL.Enums
{
  /// <summary>
  /// Категория сообщения
  /// </summary>
  [Flags]
  public enum DocumentExchangeCategories
  {
    None = 0x00,
    PFRMailing = 0x01,
    OffLine = 0x02,
    RetroConvertion = 0x4,
    ProviderLetter = 0x8,
    EVDLayout = 0x10,
    ConcessionalProfessions = 0x20,
    PensionAssignment = 0x40,
    RetroConvertionReply = 0x80,
    WorkerStateRequest = 0x100,
    InformationCollectionForm = 0x200,
    Viewed = 0x400,
    Invalid = 0x800,
    ParameterCorrect = 0x1000,
    ParameterCorrectReply = 0x2000
  }
}
