/*
 * Converts rows of the reporting information query result into ReportingInformationEntity objects
 * for reading only; writing back throws NotSupportedException. When a company list is given at
 * construction, a row's stored company name is replaced by the matching company's
 * TitleWithComment, otherwise the row's own name is kept.
 */
using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using System.Collections.Generic;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Mappers
{
    /// <summary>
    /// Класс маппер для корректного преобразования данных между представлениями классов
    /// </summary>
    class ReportingInformationMapper : LinqToSqlMapper<IReportingInformation, GetReportingInformationResult, InfrastructureDataContext>
    {
        private readonly IEnumerable<ICompany> _companies;

        public ReportingInformationMapper(InfrastructureDataContext context, IEnumerable<ICompany> companies) : base(context)
        {
            _companies = companies;
        }

        #region Методы

        public override void MapBusinesToStorage(IReportingInformation bEntity, GetReportingInformationResult sEntity)
        {
            throw new NotSupportedException();
        }

        public override void MapStorageToBusines(GetReportingInformationResult sEntity, IReportingInformation bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            // A null creation date becomes DateTime's default value, not null.
            bEntity.CreationDate = (sEntity.CreationDate ?? default(DateTime));
            bEntity.Description = sEntity.Description;
            bEntity.CorrectionNumber = sEntity.CorrectionNumber;
            // With no company list, or an empty one, the stored name is used and CompanyIdentifier
            // is never parsed. Count() enumerates the whole list for every row.
            if (_companies.IsNull() || _companies.Count() == 0)
            {
                bEntity.CompanyName = sEntity.CompanyName;
            }
            else
            {
                var companyGuid = new Guid(sEntity.CompanyIdentifier);
                // The first company whose Identifier equals the parsed Guid supplies the name; if
                // none matches, DefaultIfEmpty yields the stored name. new Guid throws on a null
                // or malformed CompanyIdentifier.
                bEntity.CompanyName = _companies.Where(c => c.Identifier == companyGuid).Select(x => x.TitleWithComment).DefaultIfEmpty(sEntity.CompanyName).First();                               
            }
            bEntity.FileName = sEntity.FileName;
            bEntity.ModuleType = (Repository.Enums.ModuleType)sEntity.ModuleType;
            bEntity.Status = (Enums.StatementStatus)sEntity.Status;
            bEntity.IsDocument = sEntity.IsDocument ?? false;
            bEntity.IsExchange = sEntity.IsExchange ?? false;
            bEntity.Type = sEntity.Type ?? 0;
            bEntity.Knd = sEntity.Knd;
            bEntity.Version = sEntity.Version;
            bEntity.Viewed = sEntity.Viewed ?? false;
            bEntity.RegionCode = sEntity.RegionCode;
            bEntity.DepartmentCode = sEntity.DepartmentCode;
            bEntity.IsIncoming = sEntity.IsIncoming ?? false;
            // A null or empty Year gives null. Any other text must parse as an integer, or
            // int.Parse throws FormatException.
            bEntity.ReportingYear = string.IsNullOrEmpty(sEntity.Year) ? default(int?) : int.Parse(sEntity.Year);
            bEntity.Category = sEntity.Category;
            bEntity.Comment = sEntity.Comment;
            bEntity.Theme = sEntity.Theme;
            bEntity.RouteRegNumber = sEntity.Route;
            bEntity.UserLogin = sEntity.UserLogin;
            bEntity.CheckState = (Repository.Enums.CheckDocumentState)sEntity.CheckState;
            // Only the period code is available, so the period is built with an empty second
            // argument; a missing code gives null.
            bEntity.ReportingPeriod = !string.IsNullOrEmpty(sEntity.PeriodCode) ? new Repository.ReportingPeriod(sEntity.PeriodCode, string.Empty) : null;
        }

        public override IReportingInformation MapStorageToBusines(GetReportingInformationResult sEntity)
        {
            var result = new ReportingInformationEntity();
            MapStorageToBusines(sEntity, result);
            return result;
        }

        #endregion

    }
}
