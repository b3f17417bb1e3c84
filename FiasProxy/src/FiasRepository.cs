/*
 * Answers address register queries by opening a new service client for each query inside Call,
 * which closes the client on success and aborts it on failure. Each public method only picks the
 * service operation. Results come back as complete arrays, so no connection stays open while
 * callers enumerate them.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using FiasProxy.Entities;

namespace FiasProxy
{
    /// <summary>
    /// The address register read from the register service, one client per call (the endpoint is
    /// the FiasService.IFiasService one of the program's configuration).
    /// </summary>
    public class FiasRepository : IFiasRepository
    {
        public IEnumerable<AddressObject> GetRegions()
        {
            return Call(client => client.GetRegions());
        }

        public IEnumerable<AddressObject> GetDistricts(Guid parentIdentifier)
        {
            return Call(client => client.GetDistricts(parentIdentifier));
        }

        public IEnumerable<AddressObject> GetCities(Guid parentIdentifier)
        {
            return Call(client => client.GetCities(parentIdentifier));
        }

        public IEnumerable<AddressObject> GetLocalities(Guid parentIdentifier)
        {
            return Call(client => client.GetLocalities(parentIdentifier));
        }

        public IEnumerable<AddressObject> GetPlanningStructure(Guid parentIdentifier)
        {
            return Call(client => client.GetPlanningStructure(parentIdentifier));
        }

        public IEnumerable<AddressObject> GetIntracityArea(Guid parentIdentifier)
        {
            return Call(client => client.GetIntracityArea(parentIdentifier));
        }

        public IEnumerable<AddressObject> GetStreets(Guid parentIdentifier)
        {
            return Call(client => client.GetStreets(parentIdentifier));
        }

        public IEnumerable<House> GetHouses(Guid parentIdentifier)
        {
            return Call(client => client.GetHouses(parentIdentifier));
        }

        public IEnumerable<Stead> GetSteads(Guid parentIdentifier)
        {
            return Call(client => client.GetSteads(parentIdentifier));
        }

        /// <summary>
        /// A missing answer counts as an empty list. A failed call aborts the client and throws.
        /// </summary>
        private static T[] Call<T>(Func<FiasServiceClient, T[]> call)
        {
            // A new client per call means queries share no channel state, and a faulted channel
            // never carries over to the next query.
            var client = new FiasServiceClient();
            try
            {
                // A null reply becomes an empty array, so the public methods never return null.
                var result = call(client) ?? new T[0];
                // Close is reached only when the call has succeeded.
                client.Close();
                return result;
            }
            catch
            {
                // Abort is used instead of Close because Close on a faulted channel throws and
                // would hide the first error. The bare throw keeps the original exception and its
                // stack trace.
                client.Abort();
                throw;
            }
        }
    }
}
