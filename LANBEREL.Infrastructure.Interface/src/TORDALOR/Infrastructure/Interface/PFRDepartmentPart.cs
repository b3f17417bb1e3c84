/*
 * Plain data holder with the same fields as FSGSDepartmentPart, though the registration number is
 * named RegistrationNumber here.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace TORDALOR.Infrastructure.Interface
{
    public class PFRDepartmentPart
    {
        public byte PackageVersion { get; set; }
        public short? TimeZone { get; set; }
        public string Email { get; set; }
        public string RegistrationNumber { get; set; }
        /// <summary>
        /// Stays null until assigned; nothing here copies or validates the sequence.
        /// </summary>
        public IEnumerable<X509Certificate2> Certificates { get; set; }

    }
}
