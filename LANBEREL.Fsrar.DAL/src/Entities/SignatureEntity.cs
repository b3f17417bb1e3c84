/*
 * Signature entity that passes its content-fill action to the base content entity.
 * DocumentEntity.AddSignature creates one with a no-op action and copies the signed stream into
 * its Content.
 */
using System;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;

namespace LANBEREL.Fsrar.DAL.Entities
{
    class SignatureEntity : BaseContentEntity, ISignature
    {
        public SignatureEntity(Action<System.IO.Stream> fillContentAction) : base(fillContentAction)
        {
        }

        #region Свойства

        public string CertThumbprint { get; set; }

        public Boolean Verified { get; set; }

        #endregion
    }
}
