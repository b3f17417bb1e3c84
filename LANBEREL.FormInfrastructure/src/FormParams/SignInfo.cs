/*
 * Holds a signing certificate's validity start and end, issuer, owner and serial number.
 */
using System;

namespace LANBEREL.FormInfrastructure.FormParams
{
	public class SignInfo
	{
		public DateTime CertificateDateEnd { get; set; }

		public DateTime CertificateDateStart { get; set; }

		public string CertificateIssuer { get; set; }

		public string CertificateOwner { get; set; }

		public string CertificateSerialNumber { get; set; }
	}
}
