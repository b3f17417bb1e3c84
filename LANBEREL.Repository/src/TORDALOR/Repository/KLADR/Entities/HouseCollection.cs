using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TORDALOR.Repository.KLADR.Entities {
  /// <summary>
  /// Houses of a domain or street, kept in groups that share one post index.
  /// </summary>
  public class HouseCollection : IEnumerable<House> {
    private readonly List<HouseGroup> _groups;

    public HouseCollection(IEnumerable<HouseGroup> groups) {
      _groups = groups.ToList();
    }

    public IEnumerable<HouseGroup> Groups {
      get { return _groups; }
    }

    public IEnumerator<House> GetEnumerator() {
      return _groups.SelectMany(g => g.Houses).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }
  }

  /// <summary>
  /// Houses served by one post index.
  /// </summary>
  public class HouseGroup {
    private readonly List<House> _houses = new List<House>();

    public HouseGroup(uint postIndex) {
      PostIndex = postIndex;
    }

    /// <summary>
    /// 0 when the group has no post index.
    /// </summary>
    public uint PostIndex { get; private set; }

    public IEnumerable<House> Houses {
      get { return _houses; }
    }

    public House Add(string type, string number, string housingType, string housing, string flat) {
      var house = new House(this, type, number, housingType, housing, flat);
      _houses.Add(house);
      return house;
    }
  }

  /// <summary>
  /// House, housing or flat; the parts that the classifier does not give are null.
  /// </summary>
  public class House {
    internal House(HouseGroup parentGroup, string type, string number, string housingType, string housing, string flat) {
      ParentGroup = parentGroup;
      Type = type;
      Number = number;
      HousingType = housingType;
      Housing = housing;
      Flat = flat;
    }

    public HouseGroup ParentGroup { get; private set; }
    /// <summary>
    /// Short name of the house type ("д", "влд").
    /// </summary>
    public string Type { get; private set; }
    public string Number { get; private set; }
    /// <summary>
    /// Short name of the housing type ("корп", "стр").
    /// </summary>
    public string HousingType { get; private set; }
    public string Housing { get; private set; }
    public string Flat { get; private set; }

    /// <summary>
    /// The given parts in writing order, e.g. "д. 5 корп. 2 12".
    /// </summary>
    public string GeneratedName {
      get {
        var parts = new List<string>();
        if (Number != null)
          parts.Add(Type != null ? string.Format("{0}. {1}", Type, Number) : Number);
        if (Housing != null)
          parts.Add(HousingType != null ? string.Format("{0}. {1}", HousingType, Housing) : Housing);
        if (!string.IsNullOrEmpty(Flat))
          parts.Add(Flat);
        return string.Join(" ", parts);
      }
    }
  }
}
