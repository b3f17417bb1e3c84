namespace TORDALOR.Repository.KLADR.Entities {
  /// <summary>
  /// Classifier code of a domain, SS RRR GGG PPP: region, district, city and locality numbers.
  /// Written out it has all eleven digits, leading zeros included.
  /// </summary>
  public struct DomainCode {
    public DomainCode(ulong code) : this() {
      RegionCode = (byte)(code / 1000000000UL);
      DistrictCode = (ushort)(code / 1000000UL % 1000);
      CityCode = (ushort)(code / 1000UL % 1000);
      LocalityCode = (ushort)(code % 1000);
    }

    public byte RegionCode { get; private set; }
    /// <summary>
    /// 0 for a domain that does not lie in a district.
    /// </summary>
    public ushort DistrictCode { get; private set; }
    public ushort CityCode { get; private set; }
    public ushort LocalityCode { get; private set; }

    public override string ToString() {
      return string.Format("{0:00}{1:000}{2:000}{3:000}", RegionCode, DistrictCode, CityCode, LocalityCode);
    }
  }
}
