namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// CheckOnly (0) only checks for updates; Update (1) installs them.
  /// </summary>
  public enum UpdateMode
  {
    CheckOnly = 0x00,
    Update = 0x01,

    Manual = 0x02,
    FromDownload2Base = 0x04,
    ByDemand = 0x08,
    SettingsOnConfigure = 0x10,
    SaveTransient = 0x20,
    Auto = 0x40,
    Found = 0x80,
    Upsert = 0x100,
    // Update run as a step of a document import.
    Import = 0x200
  }
}
