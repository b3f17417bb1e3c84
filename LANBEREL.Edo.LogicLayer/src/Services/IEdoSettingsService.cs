/*
 * EDO application settings: server host, port and alternatives, the server thumbprint, specop INN,
 * name and identifier, and two seller-document fix switches.
 */
using LANBEREL.Infrastructure.DAL.Services;
using System.Diagnostics.CodeAnalysis;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Edo.LogicLayer.Services
{
    public interface IEdoSettingsService : IApplicationSettingsService
	{
		string EDOServerHost { get;  }
		int EDOServerPort { get; }
		string EDOServerAlternativeHost { get;  }
		int EDOServerAlternativePort { get;  }
		string EDOServerThumbprint { get; set; }

		string SpecopInn { get; set; }

		string SpecopName { get; set; }

		string SpecopIdentifier { get; set; }

		bool ManualFixSellerDoc { get; }

		bool AutoFixSellerDoc { get; }
	}
}
