/*
 * Service contract for the address register. Its configuration name, FiasService.IFiasService, is
 * the contract name that the client's endpoint configuration must use.
 */
using System;
using System.ServiceModel;
using FiasProxy.Entities;

namespace FiasProxy
{
    /// <summary>
    /// The address register service: the children of an address object by kind.
    /// </summary>
    [ServiceContract(ConfigurationName = "FiasService.IFiasService")]
    public interface IFiasService
    {
        /// <summary>
        /// Regions are the only level fetched without a parent; every other operation takes the
        /// Guid of the parent object.
        /// </summary>
        [OperationContract]
        AddressObject[] GetRegions();

        [OperationContract]
        AddressObject[] GetDistricts(Guid parentIdentifier);

        [OperationContract]
        AddressObject[] GetCities(Guid parentIdentifier);

        [OperationContract]
        AddressObject[] GetLocalities(Guid parentIdentifier);

        [OperationContract]
        AddressObject[] GetPlanningStructure(Guid parentIdentifier);

        [OperationContract]
        AddressObject[] GetIntracityArea(Guid parentIdentifier);

        [OperationContract]
        AddressObject[] GetStreets(Guid parentIdentifier);

        /// <summary>
        /// Houses and land plots come back as their own types, not as AddressObject.
        /// </summary>
        [OperationContract]
        House[] GetHouses(Guid parentIdentifier);

        [OperationContract]
        Stead[] GetSteads(Guid parentIdentifier);
    }
}
