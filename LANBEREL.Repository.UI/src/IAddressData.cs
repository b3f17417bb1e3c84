/*
 * Read-only address record: textual parts from country down to flat, a numeric country code,
 * optional numeric region code and postal index, a Kladr code string and an optional FIAS Guid.
 */
using System;

namespace LANBEREL.Repository.UI
{
    public interface IAddressData
    {
        string KladrCode { get; }

        UInt32 CountryCode { get; }

        string Country { get; }

        string Region { get; }

        UInt32? RegionCode { get; }

        string District { get; }

        string City { get; }

        string Locality { get; }

        string Street { get; }

        UInt32? PostIndex { get; }

        string House { get; }

        string Housing { get; }

        string Flat { get; }

        string PlanningStructure { get; }

        Guid? FiasIdentifier { get; }
    }
}
