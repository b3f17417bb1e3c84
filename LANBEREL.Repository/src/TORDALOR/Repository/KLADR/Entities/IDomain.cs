/*
 * Internal contract: a domain loads its abbreviation, streets and houses through a loader.
 */
namespace TORDALOR.Repository.KLADR.Entities {
  interface IDomain {
    void LoadAbbreviation(IKladrLoader loader);
    void LoadStreets(IKladrLoader loader);
    void LoadHouses(IKladrLoader loader);
  }
}
