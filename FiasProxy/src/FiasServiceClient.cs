/*
 * WCF client proxy for the address register contract. Each operation forwards to the ClientBase
 * channel, which opens on first use and carries the call to the endpoint. The constructors choose
 * how that endpoint is found.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using FiasProxy.Entities;

namespace FiasProxy
{
    public class FiasServiceClient : ClientBase<IFiasService>, IFiasService
    {
        /// <summary>
        /// Uses the endpoint configured for the contract's configuration name,
        /// FiasService.IFiasService. FiasRepository creates the client this way.
        /// </summary>
        public FiasServiceClient()
        {
        }

        /// <summary>
        /// Picks a named endpoint element from configuration instead.
        /// </summary>
        public FiasServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Takes the binding and the address in code, so no endpoint configuration is needed.
        /// </summary>
        public FiasServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public AddressObject[] GetRegions()
        {
            // Each operation is a direct call through the channel, and a service fault surfaces
            // here as an exception.
            return Channel.GetRegions();
        }

        public AddressObject[] GetDistricts(Guid parentIdentifier)
        {
            return Channel.GetDistricts(parentIdentifier);
        }

        public AddressObject[] GetCities(Guid parentIdentifier)
        {
            return Channel.GetCities(parentIdentifier);
        }

        public AddressObject[] GetLocalities(Guid parentIdentifier)
        {
            return Channel.GetLocalities(parentIdentifier);
        }

        public AddressObject[] GetPlanningStructure(Guid parentIdentifier)
        {
            return Channel.GetPlanningStructure(parentIdentifier);
        }

        public AddressObject[] GetIntracityArea(Guid parentIdentifier)
        {
            return Channel.GetIntracityArea(parentIdentifier);
        }

        public AddressObject[] GetStreets(Guid parentIdentifier)
        {
            return Channel.GetStreets(parentIdentifier);
        }

        public House[] GetHouses(Guid parentIdentifier)
        {
            return Channel.GetHouses(parentIdentifier);
        }

        public Stead[] GetSteads(Guid parentIdentifier)
        {
            return Channel.GetSteads(parentIdentifier);
        }
    }
}
