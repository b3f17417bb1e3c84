/*
 * Flags for Open and Load: 0 means no options, and 0x01 caches abbreviations.
 */
namespace TORDALOR.Repository.KLADR {
  [System.Flags]
  public enum KladrOptions {
    ChacheAbbreviations = 0x01,
  }
}
