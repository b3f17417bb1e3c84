/*
 * Shared base for documents and attachments. It adds naming, dates, type, flags and a signature
 * list to the content-holding base entity. Subclasses decide how the list is obtained through
 * GetSignatures, which both AddSignature and DocumentSignatures use. A lazily loaded list is
 * therefore loaded before a new signature is appended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TORDALOR.Crypto;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Элемент СЭДО
    /// </summary>
    internal abstract class EdoExchangeMember : BaseContentEntity, IEdoExchangeMember
    {
        /// <summary>
        /// Длина префикса для формирования имени подписи
        /// </summary>
        private const int SIGNATURE_SUBSTRING_LENGTH = 10;

        /// <summary>
        /// Подписи сформированные для данного элемента СЭДО
        /// </summary>
        protected List<ISignature> _signatures;

        public EdoExchangeMember(Action<Stream> fillContentAction)
            : base(fillContentAction)
        {
        }

        /// <summary>
        /// Имя документа/вложения
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Оригинальное имя документа/вложения (как файл на диске)
        /// </summary>
        public string OriginalName { get; set; }

        /// <summary>
        /// Комментарии(Описание)
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Дата создания представления
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Просмотрен ли документ/вложение
        /// </summary>
        public bool IsViewed { get; set; }

        /// <summary>
        /// Тип документа/вложения
        /// </summary>
        public DocumentType Type { get; set; }

        /// <summary>маркирован ли документ/вложение
        /// 
        public Boolean IsMarking { get; set; }

        /// <summary>
        /// трассируется ли документ/вложение
        /// </summary>
        public Boolean IsTraceable { get; set; }

        /// <summary>
        /// Cuts the content stream to zero length and rewinds it, reusing the same stream; when
        /// Content is null it does nothing.
        /// </summary>
        public void ClearContent()
        {
            if (Content.IsNotNull())
            {
                Content.SetLength(0);
                Content.Position = 0;
            }
        }

        public abstract bool IsSignaturesChanged { get; }

        public CancellationState CancellationState { get; set; }

        public Guid? InPackageId { get; set; }

        public string DocNumber { get; set; }

        public DateTime? DocDate { get; set; }

        /// <summary>
        /// The getter goes through GetSignatures, so proxy subclasses load on first read. The
        /// setter copies into a new list and throws on null.
        /// </summary>
        public IEnumerable<ISignature> DocumentSignatures
        {
            get { return GetSignatures(); }
            set { _signatures = value.ToList(); }
        }

        protected abstract List<ISignature> GetSignatures();

        /// <summary>
        /// The file name fills the {0}_{1}.sgn pattern with a name prefix and a new Guid. The
        /// prefix is Name cut to its first 10 characters, with any extension then removed. For
        /// example, "contract_final.pdf" gives "contract_f_&lt;guid&gt;.sgn", and "act.pdf" gives
        /// "act_&lt;guid&gt;.sgn". A null Name throws.
        /// </summary>
        public ISignature AddSignature(Stream signedContent, string certificateThumbprint)
        {
            ISignature sgn = new SignatureEntity
            {
                CertificateThumbprint = certificateThumbprint,
                Name = "{0}_{1}.sgn".SetParams(Path.GetFileNameWithoutExtension((Name.Length <= SIGNATURE_SUBSTRING_LENGTH) ? Name : Name.Substring(0, SIGNATURE_SUBSTRING_LENGTH)), Guid.NewGuid().ToString())
            };

            // Rewinds only a seekable stream; a non-seekable stream is copied from its current
            // position.
            if (signedContent.CanSeek)
                signedContent.Position = 0;

            signedContent.StreamCopyTo(sgn.Content);
            // Rewound after the copy so readers of the signature content start at the beginning.
            sgn.Content.Position = 0;

            // Added through GetSignatures, so for proxy entities the stored signatures are loaded
            // first and the new one is appended after them.
            GetSignatures().Add(sgn);
            return sgn;
        }
    }
}
