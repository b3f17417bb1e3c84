namespace LANBEREL.Tax.DAL.Entities
{
    using System.Collections.Generic;
    using System;
    using System.IO;
    using System.Linq;
    using Enums;
    using LANBEREL.Repository.DAL.Entities;
    using Microsoft.Practices.Prism.Logging;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Streams;
    using LANBEREL.Tax.Repository.Enums;

    /// <summary>
    /// Класс "Вложение"
    /// /// </summary>
    /// <date>21.01.2013</date>
    public abstract class AbstractAttachment : BaseContentEntity, IAttachment
    {
        protected List<ISignature> _signatures;

        /// <summary>
        /// Content goes through a TempStream that logs through the given logger. The second
        /// delegate logs a stack trace when the stream cannot be read. The logger must not be null,
        /// because it is captured by these delegates.
        /// </summary>
        public AbstractAttachment(ILoggerFacade loggerFacade, Action<Stream> fillContentAction)
            : base(fillContentAction, fs => new TempStream(fs, s => loggerFacade.Log(s, Category.Debug, Priority.High)), () => loggerFacade.Log(string.Format("Поток не поддерживает чтение {0}", Environment.StackTrace), Category.Debug, Priority.High))
        {
            // Attachments start with an empty signature list and an empty parameter dictionary, so
            // AddSignature and CommonAttachData never see null.
            _signatures = new List<ISignature>();
            CommonAttachData = new Dictionary<AttachmentParam, object>();
        }

        /// <summary>
        /// Наименование
        /// <returns></returns>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Оригинальное наименование
        /// <returns></returns>
        /// </summary>
        public string OriginalName { get; set; }

        /// <summary>
        /// Дата создания
        /// <returns></returns>
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Тип вложения: Обычный, заметка в текстовом виде, заметка в графическом виде
        /// <returns></returns>
        /// </summary>
        public AttachmentType Type { get; set; }

        /// <summary>
        /// Подписи и сертификаты вложения
        /// <returns></returns>
        /// </summary>
        public IEnumerable<ISignature> Signatures
        {
            get { return _signatures; }
            set { _signatures = value.ToList(); }
        }

        /// <summary>
        /// Общие параметры для разных AS
        /// <returns></returns>
        /// </summary>
        public IDictionary<AttachmentParam, object> CommonAttachData { get; set; }

        /// <summary>
        /// Очистить содержимое вложения
        /// </summary>
        public void ClearConetnt()
        {
            // Rewinds, then truncates, leaving an empty content stream ready for writing from
            // offset 0.
            Content.Position = 0;
            Content.SetLength(0);
        }

        /// <summary>
        /// Добавить подпись
        /// /// </summary>
        /// <returns></returns>
        public ISignature AddSignature(Stream signedContent, string certificateThumbprint)
        {
            var signatures = new SignatureEntity { Identifier = Guid.NewGuid(), CertificateThumbprint = certificateThumbprint };

            // The signature keeps its own copy of the signed bytes.
            signedContent.StreamCopyTo(signatures.Content);

            // Unlike the document version, nothing here sets a signature date.
            _signatures.Add(signatures);

            return signatures;
        }

        /// <summary>
        /// Тип вложения в соответствии с 812
        /// </summary>
        public ContentType ContentType { get; set; }

        /// <summary>
        /// Создать поверхностную копию объекта
        /// </summary>
        public IAttachment Clone()
        {
            // This is a shallow copy. The clone shares the same signature list, CommonAttachData
            // dictionary and content, so changing them through one object affects the other.
            return (IAttachment) MemberwiseClone();
        }
        /// <summary>
        /// Вид вложения в получаеме форматах
        /// </summary>
        public string Knd { get; set; }

        /// <summary>
        /// Форматная версия, в которой получен документ
        /// </summary>
        public decimal? Version { get; set; }
    }
}
