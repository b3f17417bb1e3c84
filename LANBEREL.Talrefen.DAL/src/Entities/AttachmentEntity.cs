/*
 * Attachment entity that adds a Name to BaseContentEntity; the constructor passes its
 * stream-filling callback straight to the base.
 */
using System;
using System.IO;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Talrefen.DAL.Entities
{
    public class AttachmentEntity:BaseContentEntity,IAttachment
    {
        public string Name { get; set; }
        
        public AttachmentEntity(Action<Stream> fillContentAction) : base(fillContentAction)
        {
        }
    }
}
