/*
 * Lists certificate information found on key carriers and checks a single certificate's
 * attachment, answering true or false.
 */
using LANBEREL.Infrastructure.Interface.Entities;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface IKeyCarrierService
    {
        IEnumerable<CertificateInfo> GetCertsFromKeyCarriers();
        bool ValidateAttachment(CertificateInfo certificateInfo);
    }
}
