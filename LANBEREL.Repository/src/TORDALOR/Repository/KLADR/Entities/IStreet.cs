/*
 * Internal contract: a street loads its abbreviation, domain and houses through a loader.
 */
namespace TORDALOR.Repository.KLADR.Entities {
  interface IStreet {
    void LoadAbbreviation(IKladrLoader loader);
    void LoadDomain(IKladrLoader loader);
    void LoadHouses(IKladrLoader loader);
  }
}
