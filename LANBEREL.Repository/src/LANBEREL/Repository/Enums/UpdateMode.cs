namespace LANBEREL.Repository.Enums
{
  /// <summary>
  /// CheckOnly (0) only checks for updates; Update (1) installs them.
  /// </summary>
  public enum UpdateMode
  {
    CheckOnly = 0x00,
    Update = 0x01,

    // Checks; what is found is installed once the user confirms.
    Manual = 0x02
  }
}
