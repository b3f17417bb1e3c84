namespace TORDALOR.Repository.KLADR.Entities {
  /// <summary>
  /// Short name of an address object type ("г", "ул", "пр-кт").
  /// </summary>
  public class Abbreviation {
    public Abbreviation(string value, bool isAbbreviationDotNeeded) {
      Value = value;
      IsAbbreviationDotNeeded = isAbbreviationDotNeeded;
    }

    public string Value { get; private set; }
    /// <summary>
    /// Whether a dot follows the short name when it is written before the object name.
    /// </summary>
    public bool IsAbbreviationDotNeeded { get; private set; }
  }
}
