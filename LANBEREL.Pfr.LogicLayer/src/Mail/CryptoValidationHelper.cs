using System;
using System.Linq;

namespace LANBEREL.Pfr.LogicLayer.Mail
{
	/// <summary>
	/// Checks made before a mail client is created.
	/// </summary>
	static class CryptoValidationHelper
	{
		/// <summary>
		/// Refuses the exchange when the fund's server certificate is one of the illegal transport
		/// servers; thumbprints are compared without spaces and case.
		/// </summary>
		public static void ClientCreatingCheck(string serverCertificateThumbprint, string[] illegalTransportServers, string message)
		{
			var thumbprint = Normalize(serverCertificateThumbprint);
			if (thumbprint.Length == 0 || illegalTransportServers == null)
				return;
			if (illegalTransportServers.Select(Normalize).Any(s => s.Length > 0 && s == thumbprint))
				throw new InvalidOperationException(message);
		}

		private static string Normalize(string thumbprint)
		{
			return (thumbprint ?? string.Empty).Replace(" ", string.Empty).Trim().ToUpperInvariant();
		}
	}
}
