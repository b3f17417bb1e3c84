/*
 * Naming fields shared by company records, with Title and TitleWithComment as the display name
 * that ToString returns.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class ShortCompanyInfo : BaseEntity
    {
        /// <summary>
        /// Полное наименование компании
        /// </summary>
        public string CompanyFullName { get; set; }
        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// Отчество
        /// </summary>
        public string MiddleName { get; set; }
        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Короткое наименование
        /// </summary>
        public string CompanyShortName { get; set; }
        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }
        /// <summary>
        /// Тип налогоплательщика
        /// </summary>
        public TaxpayerTypeEnum TaxpayerType { get; set; }

        /// <summary>
        /// Наименование организации плюс комментарий
        /// </summary>
        public string TitleWithComment
        {
            get
            {
                // Adds the comment after one space, e.g. title "T" and comment "c" give "T c"; an
                // empty comment gives the title alone.
                return string.IsNullOrEmpty(Comment) ? Title : string.Format("{0} {1}", Title, Comment);
            }
        }

        public string Title
        {
            get
            {
                // A short name wins for every taxpayer type. Otherwise the two Individual types
                // are shown as "Last First Middle", and other types fall back to the full name.
                // Example: no short name, IndividualWithWorkers, LastName "L", FirstName "F" and
                // an empty MiddleName give "L F " with a trailing space.
                if (!string.IsNullOrEmpty(CompanyShortName)) return CompanyShortName;
                switch (TaxpayerType)
                {
                    case TaxpayerTypeEnum.IndividualWithoutWorkers:
                    case TaxpayerTypeEnum.IndividualWithWorkers:
                        return string.Format("{0} {1} {2}", LastName, FirstName, MiddleName);
                }
                return CompanyFullName;
            }
        }
        public override string ToString()
        {
            return TitleWithComment;
        }
    }
}
