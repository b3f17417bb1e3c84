/*
 * An attachment is a content stream plus a file name; AbstractDocument.AddAttachment copies data
 * into its Content and sets Name.
 */
using System;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Pribevio.DAL.Entities;
using System.IO;

namespace LANBEREL.Pribevio.DAL.Entities
{
    public class AttachmentEntity : BaseContentEntity, IAttachment
    {
        public AttachmentEntity(Action<Stream> fillContentAction)
            : base(fillContentAction) { }
        public string Name { get; set; }
    }

}
