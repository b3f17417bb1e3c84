namespace TORDALOR.Repository.KLADR.Entities {
  /// <summary>
  /// Short name of an address object type ("г", "ул", "пр-кт").
  /// </summary>
  public class Abbreviation {
    public Abbreviation(string value, bool isAbbreviationDotNeeded, string transcript = null) {
      Value = value;
      Transcript = transcript;
      IsAbbreviationDotNeeded = isAbbreviationDotNeeded;
    }

    public string Value { get; private set; }
    /// <summary>
    /// The type written out ("улица" for "ул"); null when the classifier gives none.
    /// </summary>
    public string Transcript { get; private set; }
    /// <summary>
    /// Whether a dot follows the short name when it is written before the object name.
    /// </summary>
    public bool IsAbbreviationDotNeeded { get; private set; }
  }
}
