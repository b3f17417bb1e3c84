/*
 * Builds the parameter catalog that fills the worker registration form from one worker's record,
 * through an override of the catalog hook of BaseFormMergeStrategy. Names, INN, both address
 * blocks, birthday, office phone, identity document data and citizenship are copied as they are.
 * SNILS, gender, status and the document series and number are converted first. SNILS, gender and
 * status are left out when the source value is empty or unknown.
 */
using System.Linq;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using WorkerDictionaryParams = LANBEREL.FormInfrastructure.FormParams.FormParams.WorkerDictionaryParams;

namespace LANBEREL.WpfFormEngine.Services.WorkersDictionaryMerge
{
    /// <summary>
    /// Стратегия слияния форм "Сведения о работнике переданные для регистрации"
    /// </summary>
    class RegistryInfo_MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Each AddParameter call pairs a form parameter key with a value read from the given
        /// worker, and the filled catalog is returned to the caller.
        /// </summary>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            IParamsCatalog<object> catalog = new ParamsCatalog<object>();

            // Names and INN are added without any null or empty check, unlike SNILS and gender
            // below.
            catalog.AddParameter(FormParams.WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(FormParams.WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(FormParams.WorkerDictionaryParams.Patronymic, worker.Patronymic);
            catalog.AddParameter(FormParams.WorkerDictionaryParams.Inn, worker.INN);


            // SNILS is skipped when null or empty; otherwise spaces and hyphens are stripped, so
            // "123-456-789 01" becomes "12345678901".
            if (!string.IsNullOrEmpty(worker.SNILS))
                catalog.AddParameter(FormParams.WorkerDictionaryParams.SNILS,
                                     worker.SNILS.Replace(" ", string.Empty).Replace("-", string.Empty));

            // Gender is written as a string code: Male gives "0", any other known value gives "1",
            // and Unknown adds no Gender parameter at all.
            if (worker.Gender != Gender.Unknown)
                catalog.AddParameter(FormParams.WorkerDictionaryParams.Gender, worker.Gender == Gender.Male ? "0" : "1");
            // The RealAdr_ and RegAdr_ address fields are copied one to one with no null or empty
            // check.
            catalog.AddParameter(WorkerDictionaryParams.RealAdrApartment, worker.RealAdr_Apartment);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrCity, worker.RealAdr_City);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrDistrict, worker.RealAdr_District);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrHouse, worker.RealAdr_House);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrHousing, worker.RealAdr_Housing);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrInhabitedLocality, worker.RealAdr_InhabitedLocality);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrPostcode, worker.RealAdr_Postcode);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrRegion, worker.RealAdr_Region);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrStreet, worker.RealAdr_Street);
            catalog.AddParameter(WorkerDictionaryParams.RealAdrKladrCode, worker.RealAdr_KladrCode);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrApartment, worker.RegAdr_Apartment);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrCity, worker.RegAdr_City);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrDistrict, worker.RegAdr_District);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrHouse, worker.RegAdr_House);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrHousing, worker.RegAdr_Housing);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrInhabitedLocality, worker.RegAdr_InhabitedLocality);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrPostcode, worker.RegAdr_Postcode);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrRegion, worker.RegAdr_Region);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrStreet, worker.RegAdr_Street);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrKladrCode, worker.RegAdr_KladrCode);
            // Birthday and the document receipt date are passed in whatever type the worker
            // exposes; nothing here formats them.
            catalog.AddParameter(WorkerDictionaryParams.Birthday, worker.Birthday);
            // The form's PhoneNumber is filled from OfficePhoneNumber.
            catalog.AddParameter(WorkerDictionaryParams.PhoneNumber, worker.OfficePhoneNumber);
            catalog.AddParameter(WorkerDictionaryParams.IdDocGivenOutDepartmentName,
                                 worker.IdDoc_GivenOutDepartmentName);
            catalog.AddParameter(WorkerDictionaryParams.IdDocReceiptDate, worker.IdDoc_ReceiptDate);
            catalog.AddParameter(WorkerDictionaryParams.IdDocDocumentType, worker.IdDoc_DocumentType);
            catalog.AddParameter(WorkerDictionaryParams.Citizenship, worker.Citizenship);

            //Проставляем признак в зависимости от статуса
            if (worker.Status != Status.Unknown && worker.Status != Status.IsDismissed)
            {
                // Reached only for a known status other than IsDismissed, so dismissed and unknown
                // workers get no Status parameter. The code is an integer, not a string as for
                // gender: Master gives 0, Free gives 1, PartTimer gives 2.
                switch (worker.Status)
                {
                    case Status.Free:
                        catalog.AddParameter(WorkerDictionaryParams.Status, 1);
                        break;
                    case Status.Master:
                        catalog.AddParameter(WorkerDictionaryParams.Status, 0);
                        break;
                    case Status.PartTimer:
                        catalog.AddParameter(WorkerDictionaryParams.Status, 2);
                        break;
                    // Any other known status ends up here and also adds no Status parameter.
                    default:
                        break;
                }
            }

            // A document type that is set and does not contain "паспорт" keeps its series parts
            // and number separated by spaces, e.g. "II" "АБ" "123456" gives "II АБ 123456". A
            // passport, or an empty type, gets them joined with no separators: "45" "01" "123456"
            // gives "4501123456". The check ignores case.
            if (!worker.IdDoc_DocumentType.IsNullEmptyOrWhiteSpace() && !worker.IdDoc_DocumentType.ToLowerInvariant().Contains("паспорт"))
                catalog.AddParameter(WorkerDictionaryParams.IdDocSeriesAndNumber,
                                     worker.IdDoc_SeriesPart1 + " " + worker.IdDoc_SeriesPart2 + " " +
                                     worker.IdDoc_SerialNumber); //Добавляется любая серия из двух, не только паспортная
            else
                catalog.AddParameter(WorkerDictionaryParams.IdDocSeriesAndNumber,
                                     worker.IdDoc_SeriesPart1 + worker.IdDoc_SeriesPart2 +
                                     worker.IdDoc_SerialNumber); //Добавляется паспортная серия из скомбинированных двух

            // The catalog may lack SNILS, Gender and Status entries, but it always holds
            // IdDocSeriesAndNumber, since one of the two branches above always runs.
            return catalog;
        }
    }
}
