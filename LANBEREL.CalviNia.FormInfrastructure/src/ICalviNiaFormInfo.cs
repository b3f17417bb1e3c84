/*
 * Read-only view of one form schema version: validity dates, resource names, file-name creator and
 * reporting info; HtmlSchemas implements it, returning a null End when unspecified.
 */
using System;
using System.Xml.Serialization;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Repository.Entities;

namespace LANBEREL.CalviNia.FormInfrastructure
{
    public interface ICalviNiaFormInfo
    {
        string Version { get; }

        DateTime Start { get; }

        DateTime? End { get; }

        string SchemaResource { get; }

        string FormResource { get; }

        IFormNameCreator NameCreator { get; }

        bool CanCreatedByUser { get; }
        IBaseReportingInfo ReportingInfo { get; }
    }
}
