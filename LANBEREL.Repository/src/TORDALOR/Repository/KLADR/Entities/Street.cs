using System.Linq;

namespace TORDALOR.Repository.KLADR.Entities {
  /// <summary>
  /// Street of a domain. Its abbreviation, domain and houses are read on demand from the given
  /// positions of the classifier data.
  /// </summary>
  public class Street : IStreet {
    private readonly byte _abbreviationPosition;
    private readonly uint _domainPosition;
    private readonly uint _housesPosition;
    private readonly ushort _housesCount;

    public Street(ushort code, string name, uint postIndex, byte abbreviationPosition,
                  uint domainPosition, uint housesPosition, ushort housesCount) {
      Code = code;
      Name = name;
      PostIndex = postIndex;
      _abbreviationPosition = abbreviationPosition;
      _domainPosition = domainPosition;
      _housesPosition = housesPosition;
      _housesCount = housesCount;
      Houses = new HouseCollection(Enumerable.Empty<HouseGroup>());
    }

    /// <summary>
    /// Street number inside its domain (four digits of the classifier code).
    /// </summary>
    public ushort Code { get; private set; }
    public string Name { get; private set; }
    /// <summary>
    /// 0 when the street has no post index of its own.
    /// </summary>
    public uint PostIndex { get; private set; }
    public Abbreviation Abbreviation { get; private set; }
    public Domain Domain { get; private set; }
    public HouseCollection Houses { get; private set; }

    void IStreet.LoadAbbreviation(IKladrLoader loader) {
      Abbreviation = loader.LoadAbbreviation(_abbreviationPosition);
    }

    void IStreet.LoadDomain(IKladrLoader loader) {
      Domain = loader.LoadDomain(_domainPosition);
    }

    void IStreet.LoadHouses(IKladrLoader loader) {
      Houses = loader.LoadHouses(_housesPosition, _housesCount);
    }
  }
}
