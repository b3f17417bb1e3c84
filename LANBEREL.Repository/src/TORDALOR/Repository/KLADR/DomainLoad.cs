namespace TORDALOR.Repository.KLADR {
  /// <summary>
  /// Flags for loading a domain's details. Each bit selects one part to load, so values combine
  /// with bitwise OR.
  /// </summary>
  [System.Flags]
  public enum DomainLoad : byte {
    /// <summary>
    /// Name and code only, nothing else loaded.
    /// </summary>
    OnlyName = 0x0,
    Abbreviation = 0x1,
    Streets = 0x2,
    Houses = 0x4,
    /// <summary>
    /// Equals Abbreviation | Streets | Houses (1 + 2 + 4 = 7); a new flag must also be added here.
    /// </summary>
    All = 0x7,
    /// <summary>
    /// Every part, the same as All.
    /// </summary>
    AllComplete = All
  }
}
