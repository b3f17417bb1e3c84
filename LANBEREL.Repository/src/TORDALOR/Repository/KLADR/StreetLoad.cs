namespace TORDALOR.Repository.KLADR {
  /// <summary>
  /// Flags for loading a street's details; the bits combine with bitwise OR.
  /// </summary>
  [System.Flags]
  public enum StreetLoad : byte {
    /// <summary>
    /// Name and code only, nothing else loaded.
    /// </summary>
    OnlyName = 0x0,
    Abbreviation = 0x1,
    Domain = 0x2,
    Houses = 0x4,
    /// <summary>
    /// Equals Abbreviation | Domain | Houses (1 + 2 + 4 = 7).
    /// </summary>
    All = 0x7,
    /// <summary>
    /// Every part, the same as All.
    /// </summary>
    AllComplete = All
  }
}
