/*
 * One certificate in a department's list: a settable X509 certificate plus its read-only CN and
 * nullable validity dates.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace LANBEREL.Fsgs.DAL.Entities
{
    public interface IDepartmentCertificate
    {
        /// <summary>
        /// Данные вьюшки сертификата
        /// </summary>
        X509Certificate2 Certificate { get; set; }
        string CN { get; }
        DateTime? NotAfter { get; }
        DateTime? NotBefore { get; }
    }
}
