/*
 * Reads entities by data position: one abbreviation or domain per position, and streets or houses
 * as a position plus a count.
 */
using TORDALOR.Repository.KLADR.Entities;
using System.Collections.Generic;

namespace TORDALOR.Repository.KLADR {
  public interface IKladrLoader {
    Abbreviation LoadAbbreviation(byte abbreviationDataPosition);
    Domain LoadDomain(uint domainDataPosition);
    IEnumerable<Street> LoadStreets(uint streetDataPosition, ushort streetsCount);
    HouseCollection LoadHouses(uint houseDataPosition, ushort housesCount);
  }
}
