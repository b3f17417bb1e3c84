/*
 * History record holding a zip of certificate documents, given either as bytes or as a delegate
 * that fetches them on demand.
 */
using System;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class CompanyCertificatesHistoryRecord : BaseEntity, ICompanyCertificatesHistoryRecord
    {
        private readonly Func<byte[]> _getContentFunc;
        private byte[] _content;

        public CompanyCertificatesHistoryRecord(byte[] content)
        {
            _content = content;
        }

        public CompanyCertificatesHistoryRecord(Func<byte[]> getContentFunc)
        {
            _getContentFunc = getContentFunc;
        }

        public string NameFromCertificate { get; set; }

        public DateTime IssueDate { get; set; }

        public byte[] DocumentsZipContent
        {
            get
            {
                // The delegate runs on the first read and its result is cached; if it returns
                // null, the next read calls it again.
                if (_content == null && _getContentFunc != null){
                    _content = _getContentFunc();
                }
                return _content;
            }
        }
    }
}
