/*
 * Document entity that carries content from the base content entity, plus metadata, optional
 * report details and a lazily loaded signature collection. The signature loader passed to the
 * constructor runs on first access. Its result is cached as a list that AddSignature appends to,
 * and IsSignaturesChanged only tells whether that cache exists. Report details stay null until
 * SetReportInfo builds them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Fsrar.DAL.Entities
{
    class DocumentEntity : BaseContentEntity, IDocument
    {
        public DocumentEntity(Action<System.IO.Stream> fillContentAction, Func<IEnumerable<ISignature>> getSignaturesFunc)
            : base(fillContentAction)
        {
            // Loads the signatures on first use and caches them; later reads and AddSignature
            // share that collection.
            _signaturesAccessor = () =>
            {
                if (_signatures == null)
                {
                    _signatures = getSignaturesFunc().ToList();
                }
                return _signatures;
            };
        }

        # region Поля

        protected ICollection<ISignature> _signatures;

        protected Func<ICollection<ISignature>> _signaturesAccessor;

        protected IReportInfo _reportInfo;

        #endregion

        #region Свойства

        public DateTime CreationDate { get; set; }

        public String FileName { get; set; }

        public bool Viewed { get; set; }

        public Guid ConnectionIdentifier { get; set; }

        public DocumentState State { get; set; }

        public CheckDocumentState CheckState { get; set; }
        
        public IEnumerable<ISignature> Signatures
        {
            get
            {
                return _signaturesAccessor();
            }
        }

        public void AddSignature(string certThumbprint, System.IO.Stream signedContent)
        {
            // The no-op fill action goes to the base content entity; the content is filled below
            // by copying the stream.
            var signature = new SignatureEntity(s => { })
            {
                CertThumbprint = certThumbprint,
                Identifier = Guid.NewGuid()
            };
            // Rewinds the stream so all of it is copied, even if the caller already read part of
            // it. A stream that cannot seek throws here.
            signedContent.Position = 0;
            signedContent.StreamCopyTo(signature.Content);
            _signaturesAccessor().Add(signature);
        }

        public Boolean IsSignaturesChanged
        {
            get
            {
                return _signatures != null;
            }
        }

        public IReportInfo ReportInfo
        {
            get
            {
                return _reportInfo;
            }
        }

        public void SetReportInfo(string formName, int year, PeriodType period, string formCode, string version)
        {
            // Each call builds a new object and replaces any earlier report info as a whole.
            _reportInfo = new ReportInfoEntity()
            {
                FormCode = formCode,
                FormName = formName,
                Period = period,
                Version = version,
                Year = year
            };
        }
        #endregion
    }
}
