using System.Collections.Generic;
using System.Linq;

namespace TORDALOR.Repository.KLADR.Entities {
  /// <summary>
  /// Region, district, city or locality of the classifier. Its abbreviation, streets and houses
  /// are read on demand from the given positions of the classifier data.
  /// </summary>
  public class Domain : IDomain {
    private readonly byte _abbreviationPosition;
    private readonly uint _streetsPosition;
    private readonly ushort _streetsCount;
    private readonly uint _housesPosition;
    private readonly ushort _housesCount;

    public Domain(ulong code, string name, uint postIndex, byte abbreviationPosition,
                  uint streetsPosition, ushort streetsCount, uint housesPosition, ushort housesCount) {
      Code = new DomainCode(code);
      Name = name;
      PostIndex = postIndex;
      _abbreviationPosition = abbreviationPosition;
      _streetsPosition = streetsPosition;
      _streetsCount = streetsCount;
      _housesPosition = housesPosition;
      _housesCount = housesCount;
      Streets = Enumerable.Empty<Street>();
      Houses = new HouseCollection(Enumerable.Empty<HouseGroup>());
    }

    /// <summary>
    /// Classifier code without the actuality sign (region, district, city, locality).
    /// </summary>
    public DomainCode Code { get; private set; }
    /// <summary>
    /// The deepest non-zero part of the code: a domain with a locality number is a locality, and
    /// so on up to the region.
    /// </summary>
    public DomainLevel Level {
      get {
        return Code.LocalityCode != 0 ? DomainLevel.Locality
          : Code.CityCode != 0 ? DomainLevel.City
          : Code.DistrictCode != 0 ? DomainLevel.District
          : DomainLevel.Region;
      }
    }
    public string Name { get; private set; }
    /// <summary>
    /// 0 when the domain has no post index of its own.
    /// </summary>
    public uint PostIndex { get; private set; }
    public Abbreviation Abbreviation { get; private set; }
    public IEnumerable<Street> Streets { get; private set; }
    public HouseCollection Houses { get; private set; }

    void IDomain.LoadAbbreviation(IKladrLoader loader) {
      Abbreviation = loader.LoadAbbreviation(_abbreviationPosition);
    }

    void IDomain.LoadStreets(IKladrLoader loader) {
      Streets = loader.LoadStreets(_streetsPosition, _streetsCount).ToList();
    }

    void IDomain.LoadHouses(IKladrLoader loader) {
      Houses = loader.LoadHouses(_housesPosition, _housesCount);
    }
  }
}
