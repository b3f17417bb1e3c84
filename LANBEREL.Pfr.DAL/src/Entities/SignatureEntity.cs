/*
 * Signature record whose signed bytes are kept in the Content inherited from BaseContentEntity.
 * The constructor passes a no-op fill action, and AbstractDocument.AddSignature fills Content by
 * copying into it.
 */
using System;

using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Pfr.DAL.Entities
{
    public class SignatureEntity : BaseContentEntity, ISignature
    {
        #region private fields        
        protected string _certificateThumbprint;        
        #endregion
        
        #region ctor
        public SignatureEntity() : base(a=>{}) { }
        #endregion

        #region ISignature Members
        public string Name { get; set; }

        public string CertThumbprint
        {
            get
            {                               
                return _certificateThumbprint;
            }
            set
            {
                _certificateThumbprint = value;                
            }
        }

        public SignerRole Type
        {
            get;
            set;            
        }
        #endregion

        /// <summary>
        /// Not part of ISignature; it stays false until set.
        /// </summary>
        public bool Verified { get; set; }
    }
}
