/*
 * Describes an attachment entity with stored content and metadata, including a parameter
 * dictionary keyed by AttachmentParam. Signatures can be added to it from signed content and a
 * certificate thumbprint.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Сущность "Вложение"
    /// </summary>
    public interface IAttachment : IContentEntity
    {
        string Name { get; set; }

        DateTime CreationDate { get; set; }

        /// <summary>
        /// Полное имя файла-источника
        /// </summary>
        string OriginalName { get; set; }

        AttachmentType Type { get; set; }

        ContentType ContentType { get; set; }

        string Knd { get; set; }

        decimal? Version { get; set; }

        /// <summary>
        /// Enum keys compare by number, so synonym members such as Oid and KNDCode address the same
        /// entry.
        /// </summary>
        IDictionary<AttachmentParam, object> CommonAttachData { get; set; }

        IAttachment Clone();

        Stream Content { get; }

        void ClearConetnt();

        IEnumerable<ISignature> Signatures { get; set; }

        /// <summary>
        /// Takes the signed content and the signing certificate's thumbprint and returns an
        /// ISignature.
        /// </summary>
        ISignature AddSignature(Stream signedContent, string certificateThumbprint);
    }
}
