/*
 * Holds four merge strategies, one per form family, that turn one worker's directory record into a
 * ParamsCatalog<object>. Each one overrides only ConfigureParamsCatalog, and the base Merge calls
 * it once for each worker it finds. The base class looks up the full worker records through
 * IWorkersDictionary and matches each to its form section by identifier. It then passes the
 * catalog to WorkerDictionaryParamsSetter.Instance.SetWorkerParams for that section. The
 * strategies differ in which WorkerDictionaryParams keys they fill and in how they format some
 * values: upper-casing names, replacing spaces in SNILS with hyphens, turning gender into codes
 * and joining document numbers.
 */
namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    using System;
    using System.Linq;
    using System.Windows;
    using LANBEREL.FormInfrastructure.FormParams;
    using LANBEREL.OrgStructureInteraction;
    using LANBEREL.OrgStructureInteraction.Entities;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Utility.Collections;
    using Microsoft.Practices.Unity;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.WpfFormEngine.ExecutionForms;
    using LANBEREL.WpfFormEngine.FormBuild;

    /// <summary>
    /// Стратегия предоставляющая подстановку данных для формы ПЕРСОНИФИЦИРОВАННЫЙ УЧЕТ - ИНФОРМАЦИЯ О ЗАСТРАХОВАННОМ ЛИЦЕ
    /// </summary>
    internal class ADV_1_MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Настроить каталог параметров
        /// </summary>
        /// <param name="worker">из какого раздела брать информацию</param>
        /// <returns>сконфигурированны каталог</returns>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            // A new catalog is built for each call, so entries from one worker never leak into
            // another worker's section when Merge loops over several workers.
            var paramsCatalog = new ParamsCatalog<object>();
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_FirstName, worker.FirstName);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_LastName, worker.LastName);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_Patronymic, worker.Patronymic);
            // Gender is added only when it is known, so a worker with Gender.Unknown yields a
            // catalog with no Adv1_Gender entry at all rather than an entry holding Unknown.
            if (worker.Gender != Gender.Unknown)
                paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_Gender, worker.Gender);
            // The birthday and the other fields below are passed exactly as IWorkerInfo returns
            // them, with no conversion or null check, so any formatting is left to the setter.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_Birthday, worker.Birthday);
            // The four birthplace parts come from the BP_* properties and map one to one onto the
            // Adv1_BirthPlace_* keys.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_BirthPlace_City, worker.BP_City);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_BirthPlace_Country, worker.BP_Country);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_BirthPlace_District, worker.BP_District);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_BirthPlace_Region, worker.BP_Region);
            // The registration address (RegAdr_*) and, further down, the actual address
            // (RealAdr_*) fill two separate key groups with the same nine parts each; keep the
            // prefixes paired when editing, or one address will land in the other's fields.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_Apartment, worker.RegAdr_Apartment);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_City, worker.RegAdr_City);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_District, worker.RegAdr_District);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_House, worker.RegAdr_House);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_Housing, worker.RegAdr_Housing);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_InhabitedLocality, worker.RegAdr_InhabitedLocality);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_Postcode, worker.RegAdr_Postcode);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_Region, worker.RegAdr_Region);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RegAdr_Street, worker.RegAdr_Street);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_Apartment, worker.RealAdr_Apartment);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_City, worker.RealAdr_City);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_District, worker.RealAdr_District);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_House, worker.RealAdr_House);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_Housing, worker.RealAdr_Housing);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_InhabitedLocality, worker.RealAdr_InhabitedLocality);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_Postcode, worker.RealAdr_Postcode);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_Region, worker.RealAdr_Region);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_RealAdr_Street, worker.RealAdr_Street);
            // The form's work phone key is filled from OfficePhoneNumber; no other phone property
            // of the worker is used.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_Contact_WorkPhone, worker.OfficePhoneNumber);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_Citizenship, worker.Citizenship);
            // The identity document details go in as six separate entries, with the series in two
            // parts and the number kept apart, unlike RASCHSVMergeStrategy, which joins them into
            // one value.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_IdDoc_GivenOutDepartmentName, worker.IdDoc_GivenOutDepartmentName);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_IdDoc_ReceiptDate, worker.IdDoc_ReceiptDate);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_IdDoc_Type, worker.IdDoc_DocumentType);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_IdDoc_SeriesPart1, worker.IdDoc_SeriesPart1);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_IdDoc_SeriesPart2, worker.IdDoc_SeriesPart2);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv1_IdDoc_SerialNumber, worker.IdDoc_SerialNumber);
            

            // The finished catalog goes back to BaseFormMergeStrategy.Merge, which applies it to
            // the worker's section.
            return paramsCatalog;
        }
    }

    /// <summary>
    /// Стратегия предоставляющая подстановку данных для формы Сведения о военной службе
    /// </summary>
    internal class ADV_3_MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Настроить каталог параметров
        /// </summary>
        /// <param name="worker">из какого раздела брать информацию</param>
        /// <returns>сконфигурированны каталог</returns>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            // Builds the same set of entries as ADV_1_MergeStrategy, but under the Adv3_* keys and
            // with SNILS added first.
            var paramsCatalog = new ParamsCatalog<object>();
            // SNILS is the one field this strategy adds beyond the ADV_1 set.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_SNILS, worker.SNILS);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_FirstName, worker.FirstName);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_LastName, worker.LastName);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_Patronymic, worker.Patronymic);
            // The same rule as in ADV_1 applies: an unknown gender leaves the Adv3_Gender key out
            // of the catalog.
            if (worker.Gender != Gender.Unknown)
                paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_Gender, worker.Gender);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_Birthday, worker.Birthday);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_BirthPlace_City, worker.BP_City);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_BirthPlace_Country, worker.BP_Country);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_BirthPlace_District, worker.BP_District);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_BirthPlace_Region, worker.BP_Region);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_Apartment, worker.RegAdr_Apartment);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_City, worker.RegAdr_City);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_District, worker.RegAdr_District);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_House, worker.RegAdr_House);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_Housing, worker.RegAdr_Housing);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_InhabitedLocality, worker.RegAdr_InhabitedLocality);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_Postcode, worker.RegAdr_Postcode);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_Region, worker.RegAdr_Region);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RegAdr_Street, worker.RegAdr_Street);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_Apartment, worker.RealAdr_Apartment);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_City, worker.RealAdr_City);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_District, worker.RealAdr_District);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_House, worker.RealAdr_House);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_Housing, worker.RealAdr_Housing);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_InhabitedLocality, worker.RealAdr_InhabitedLocality);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_Postcode, worker.RealAdr_Postcode);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_Region, worker.RealAdr_Region);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_RealAdr_Street, worker.RealAdr_Street);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_Contact_WorkPhone, worker.OfficePhoneNumber);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_Citizenship, worker.Citizenship);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_IdDoc_GivenOutDepartmentName, worker.IdDoc_GivenOutDepartmentName);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_IdDoc_ReceiptDate, worker.IdDoc_ReceiptDate);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_IdDoc_Type, worker.IdDoc_DocumentType);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_IdDoc_SeriesPart1, worker.IdDoc_SeriesPart1);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_IdDoc_SeriesPart2, worker.IdDoc_SeriesPart2);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_IdDoc_SerialNumber, worker.IdDoc_SerialNumber);

            return paramsCatalog;
        }
    }

    //MergeStrategy для форм ДСВ и для реестра организаций
    internal class DSV_reestr_MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Fills only five entries: the three name parts, SNILS and INN; addresses, documents and
        /// gender are not added here.
        /// </summary>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            ParamsCatalog<object> paramsCatalog = new ParamsCatalog<object>();
            // Null or empty names become null rather than an empty string; any other name is
            // upper-cased with the current culture, for example "Иванов" becomes "ИВАНОВ".
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.EduDoc1_FirstName, string.IsNullOrEmpty(worker.FirstName) ? null : worker.FirstName.ToUpper());
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.EduDoc1_LastName, string.IsNullOrEmpty(worker.LastName) ? null : worker.LastName.ToUpper());
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.EduDoc1_Patronymic, string.IsNullOrEmpty(worker.Patronymic) ? null : worker.Patronymic.ToUpper());
            // The SNILS entry uses the Adv3_SNILS key, the same key ADV_3_MergeStrategy fills,
            // while the other four entries use EduDoc1_* keys.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Adv3_SNILS, worker.SNILS);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.EduDoc1_INN, worker.INN);
            return paramsCatalog;
        }
    }

   

    /// <summary>
    /// Стратегия предоставляющая подстановку данных для формы ИНН
    /// </summary>
    internal class RASCHSVMergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Настроить каталог параметров
        /// </summary>
        /// <param name="worker">из какого раздела брать информацию</param>
        /// <returns>сконфигурированны каталог</returns>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            // Fills the Inn_* keys; unlike the other strategies, it formats SNILS, gender and the
            // document number before adding them.
            var paramsCatalog = new ParamsCatalog<object>();
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_Number, worker.INN);
            // A null SNILS gives an empty string; otherwise its string form has every space turned
            // into a hyphen, for example "123 456 789 01" becomes "123-456-789-01".
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_Snils, worker == null || worker.SNILS == null ? "" : worker.SNILS.ToString().Replace(' ', '-'));
            // Names, birthday and citizenship are passed unchanged here, with no upper-casing as
            // in DSV_reestr_MergeStrategy.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_FirstName, worker.FirstName);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_LastName, worker.LastName);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_Patronymic, worker.Patronymic);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_Birthday, worker.Birthday);
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_Citizenship, worker.Citizenship);
            // Male maps to "1", female to "2", any other value to an empty string.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_Gender, worker.Gender == Gender.Male ? "1" : worker.Gender == Gender.Female ? "2" : "");
            // The document type is stored as is and also decides, below, how the series and number
            // are joined.
            paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_IdDoc_Type, worker.IdDoc_DocumentType);
            // Series and number are joined with spaces when a document type is set and does not
            // contain "паспорт" in any case; otherwise the three parts are glued together.
            if (!worker.IdDoc_DocumentType.IsNullEmptyOrWhiteSpace() && !worker.IdDoc_DocumentType.ToLowerInvariant().Contains("паспорт"))
            {
                // With the parts "12", "34" and "567890", this branch stores "12 34 567890"; a
                // null part becomes an empty string in the concatenation, which leaves a doubled
                // or trailing space.
                paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_IdDoc_SeriesNumber, worker.IdDoc_SeriesPart1 + " " + worker.IdDoc_SeriesPart2 + " " + worker.IdDoc_SerialNumber);
            }
            else
            {
                // Taken for passport types and for a missing or blank type; the same parts give
                // "1234567890", and null parts just drop out of the result.
                paramsCatalog.AddParameter(FormParams.WorkerDictionaryParams.Inn_IdDoc_SeriesNumber, worker.IdDoc_SeriesPart1 + worker.IdDoc_SeriesPart2 + worker.IdDoc_SerialNumber);
            }            

            // The catalog holds one combined series-and-number entry, whichever branch ran.
            return paramsCatalog;
        }
    }
}
