/*
 * Byte-sized level of a domain, from Region at 1 to Locality at 4.
 */
namespace TORDALOR.Repository.KLADR.Entities {
  public enum DomainLevel : byte {
    Uncknown = 0,
    Region = 1,
    District = 2,
    City = 3,
    Locality = 4
  }
}
