/*
 * Contract for a signature whose content comes from IContentEntity, with the signing certificate
 * thumbprint and a verified flag.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Fsrar.DAL.Entities
{
    public interface ISignature : IContentEntity
    {
        # region Свойства

        string CertThumbprint { get; set; }

        Boolean Verified { get; set; }

        #endregion
    }
}
