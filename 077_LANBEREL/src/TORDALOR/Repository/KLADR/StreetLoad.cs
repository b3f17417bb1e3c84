namespace TORDALOR.Repository.KLADR {
  /// <summary>
  /// Flags for loading a street's details; the bits combine with bitwise OR.
  /// </summary>
  [System.Flags]
  public enum StreetLoad : byte {
    Abbreviation = 0x1,
    Domain = 0x2,
    Houses = 0x4,
    /// <summary>
    /// Equals Abbreviation | Domain | Houses (1 + 2 + 4 = 7).
    /// </summary>
    All = 0x7
  }
}
