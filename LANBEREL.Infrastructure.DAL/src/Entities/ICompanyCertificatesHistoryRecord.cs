/*
 * Declares one certificate history entry: a name, an issue date and read-only zip content bytes.
 */
using System;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface ICompanyCertificatesHistoryRecord : IEntity
    {
        string NameFromCertificate { get; set; }
        DateTime IssueDate { get; set; }
        byte[] DocumentsZipContent { get; }
    }
}
