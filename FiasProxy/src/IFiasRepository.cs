/*
 * Declares the queries for walking the address register top-down: regions need no argument, and
 * every other level, houses and steads included, is listed under the identifier of a parent
 * object.
 */
using System;
using System.Collections.Generic;
using FiasProxy.Entities;

namespace FiasProxy
{
    /// <summary>
    /// The address register: regions, and the objects of each kind under a parent object.
    /// </summary>
    public interface IFiasRepository
    {
        /// <summary>
        /// The only query without a parent identifier, so any walk down the register starts here.
        /// </summary>
        IEnumerable<AddressObject> GetRegions();

        IEnumerable<AddressObject> GetDistricts(Guid parentIdentifier);

        IEnumerable<AddressObject> GetCities(Guid parentIdentifier);

        IEnumerable<AddressObject> GetLocalities(Guid parentIdentifier);

        IEnumerable<AddressObject> GetPlanningStructure(Guid parentIdentifier);

        IEnumerable<AddressObject> GetIntracityArea(Guid parentIdentifier);

        IEnumerable<AddressObject> GetStreets(Guid parentIdentifier);

        /// <summary>
        /// Yields House rather than AddressObject, so houses and steads come back as their own
        /// entity types, not as address objects.
        /// </summary>
        IEnumerable<House> GetHouses(Guid parentIdentifier);

        IEnumerable<Stead> GetSteads(Guid parentIdentifier);
    }
}
