/*
 * Describes a report entity tied to a connection, with name, year, format, service type and a
 * viewed flag. Its content is read-only as a stream and is cleared through a separate method.
 */
using System;
using System.IO;

using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Сущность "Отчет Ion-Online"
    /// </summary>
    public interface IIonOnlineReport : IEntity
    {
        IConnection Connection { get; set; }

        DateTime CreationDate { get; set; }

        string Name { get; set; }

        int ReportYear { get; set; }

        bool Viewed { get; set; }

        IonOnlineReportFormat ReportFormat { get; set; }

        IonOnlineServiceType ReportType { get; set; }
   
        Stream Content { get; }
      
        void ClearConetnt();
    }
}
