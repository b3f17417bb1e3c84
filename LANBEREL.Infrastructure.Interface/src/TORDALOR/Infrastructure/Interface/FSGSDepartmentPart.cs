/*
 * Plain data holder for one department's settings: package version, optional time zone, email,
 * registration number and certificates, with no logic.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace TORDALOR.Infrastructure.Interface
{
    public class FSGSDepartmentPart
    {
        public byte PackageVersion { get; set; }
        public short? TimeZone { get; set; }
        public string Email { get; set; }
        public string RegNumber { get; set; }
        /// <summary>
        /// Stays null until assigned; nothing here copies or validates the sequence.
        /// </summary>
        public IEnumerable<X509Certificate2> Certificates { get; set; }

    }
}
