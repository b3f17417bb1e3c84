/*
 * Builds a new parameter catalog for the NDFL2 form from one worker record by overriding the base
 * strategy's ConfigureParamsCatalog. Most values are copied from the record as stored. Two are
 * derived: the identity document series-and-number string, whose format depends on the document
 * type, and the status, which is left out for Unknown and IsDismissed workers. Each call starts
 * from an empty catalog, so nothing is shared between calls.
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
    /// The series-and-number format depends on the document type. A type that is set and has no
    /// "паспорт" in any letter case keeps the parts space-separated, so "V", "ЖР", "654321" gives
    /// "V ЖР 654321". A passport or an empty type joins them, so "12", "34", "567890" gives
    /// "1234567890". A null type is caught by IsNullEmptyOrWhiteSpace before ToLowerInvariant runs.
    /// </summary>
    class NDFL2MergeStrategy : BaseFormMergeStrategy
    {
        /// <summary>
        /// Builds the personal income tax form parameters: name, birthday, citizenship, ID
        /// document, INN, registration address and foreign address. ForeignAdr_Country and
        /// ForeignAdr_ForeignAddress are added twice with the same values.
        /// </summary>
        protected override IParamsCatalog<object> ConfigureParamsCatalog(IWorkerInfo worker)
        {
            IParamsCatalog<object> catalog = new ParamsCatalog<object>();
            catalog.AddParameter(WorkerDictionaryParams.FirstName, worker.FirstName);
            catalog.AddParameter(WorkerDictionaryParams.LastName, worker.LastName);
            catalog.AddParameter(WorkerDictionaryParams.Patronymic, worker.Patronymic);
            // Birthday is passed without any formatting, and since the catalog holds object values
            // it keeps its own type.
            catalog.AddParameter(WorkerDictionaryParams.Birthday, worker.Birthday);
            catalog.AddParameter(WorkerDictionaryParams.Citizenship, worker.Citizenship);
            catalog.AddParameter(WorkerDictionaryParams.ForeignAdrAddress, worker.ForeignAdr_ForeignAddress);
            catalog.AddParameter(WorkerDictionaryParams.ForeignAdrCountry, worker.ForeignAdr_Country);

            // ТипИ Номер документа
            catalog.AddParameter(WorkerDictionaryParams.IdDocDocumentType, worker.IdDoc_DocumentType);

            //аналогично идет параметр с SerialNumber
            if (!worker.IdDoc_DocumentType.IsNullEmptyOrWhiteSpace() && !worker.IdDoc_DocumentType.ToLowerInvariant().Contains("паспорт"))
                catalog.AddParameter(WorkerDictionaryParams.IdDocSeriesAndNumber,
                                     worker.IdDoc_SeriesPart1 + " " + worker.IdDoc_SeriesPart2 + " " +
                                     worker.IdDoc_SerialNumber); //Добавляется любая серия из двух, не только паспортная
            else
                catalog.AddParameter(WorkerDictionaryParams.IdDocSeriesAndNumber,
                                     worker.IdDoc_SeriesPart1 + worker.IdDoc_SeriesPart2 +
                                     worker.IdDoc_SerialNumber); //Добавляется паспортная серия из скомбинированных двух
            // ИНН
            catalog.AddParameter(WorkerDictionaryParams.Inn, worker.INN);

            // RegAdr
            catalog.AddParameter(WorkerDictionaryParams.RegAdrApartment, worker.RegAdr_Apartment);
            // Registration address parts are copied one to one and added even when empty. Unlike
            // the registration info strategy, this one includes no KLADR code and no
            // actual-address fields.
            catalog.AddParameter(WorkerDictionaryParams.RegAdrCity, worker.RegAdr_City);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrDistrict, worker.RegAdr_District);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrHouse, worker.RegAdr_House);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrHousing, worker.RegAdr_Housing);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrInhabitedLocality, worker.RegAdr_InhabitedLocality);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrPostcode, worker.RegAdr_Postcode);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrRegion, worker.RegAdr_Region);
            catalog.AddParameter(WorkerDictionaryParams.RegAdrStreet, worker.RegAdr_Street);
            catalog.AddParameter(WorkerDictionaryParams.ForeignAdrCountry, worker.ForeignAdr_Country);
            catalog.AddParameter(WorkerDictionaryParams.ForeignAdrAddress, worker.ForeignAdr_ForeignAddress);

            // Unlike the registration form, the enum value itself is stored here rather than a
            // numeric code.
            if (worker.Status != Status.Unknown && worker.Status != Status.IsDismissed)
                catalog.AddParameter(WorkerDictionaryParams.Status, worker.Status);
            return catalog;
        }
    }
}
