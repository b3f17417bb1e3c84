/*
 * In-memory attachment with a no-op content callback and an initially empty signature list. It
 * always reports both content and signatures as changed.
 */
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class AttachmentEntity : AbstractAttachmentEntity
    {
        public AttachmentEntity() : base(x => { }) 
        {
            _signatures = new List<ISignature>();
        }

        public override bool IsContentChanged
        {
            get { return true; }
        }

        public override bool IsSignaturesChanged
        {
            get { return true; }
        }

        protected override List<ISignature> GetSignatures()
        {
            return _signatures;
        }
    }
}
