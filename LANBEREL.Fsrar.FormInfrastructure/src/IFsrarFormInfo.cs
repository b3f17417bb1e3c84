/*
 * Describes one version of an FSRAR form: its validity window, schema and form resource names,
 * name creator, whether users may create it, and reporting info.
 */
using System;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Repository.Entities;

namespace LANBEREL.Fsrar.FormInfrastructure
{
    public interface IFsrarFormInfo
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
