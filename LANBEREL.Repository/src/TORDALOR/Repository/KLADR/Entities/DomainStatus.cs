/*
 * Byte-sized centre status; value 3 names the combination of 1 and 2.
 */
namespace TORDALOR.Repository.KLADR.Entities {
  public enum DomainStatus : byte {
    None = 0,
    RegionCenter = 1,
    DistrictCenter = 2,
    RegionCenterAndDistrictCenter = 3,
    CentralDistrict = 4
  }
}
