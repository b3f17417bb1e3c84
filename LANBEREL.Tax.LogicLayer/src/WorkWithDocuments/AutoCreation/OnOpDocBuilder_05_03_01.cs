/*
 * Builds the opening object tree for a version 5.03 document: program version from the variable
 * resources, the given file id, today's date, a fixed КНД value, and empty ИдФайлОсн and ДокНапрНО
 * objects for later steps to fill. Only StatupInitialization is overridden, and the other
 * constructor arguments go to the base class.
 */
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using System;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public sealed class OnOpDocBuilder_05_03_01 : ObjectiveDocAutoBuilder<Файл>
    {
        private IVariableResources _variableResorces;
        private string _fileId;
        private string _forFileName;

        /// <param name="variableResorces">Сервис переменных ресурсов</param>
        public OnOpDocBuilder_05_03_01(
            IAutocreationMap map,
            ISearchParamEngineService paramService,
            ITaxSettingsService settingsSvc,
            ISerializableDictionaryService dictionaryService,
            string forFileName,
            string fileId,
            IConnection activeConnection,
            ITaxRoute activeRoute,
            IVariableResources variableResorces,
            IProcurationService procurationService
           ) : base(map, paramService, settingsSvc, dictionaryService, activeConnection, activeRoute, procurationService)
        {
            // fileId and variableResorces are read when StatupInitialization runs, not in the
            // constructor.
            this._fileId = fileId;
            this._forFileName = forFileName;
            this._variableResorces = variableResorces;
        }

        /// <summary>
        /// Creates Документ explicitly, plus empty ИдФайлОсн and ДокНапрНО so later mapping can set
        /// their fields without null checks. Date uses dd.MM.yyyy, e.g. "05.03.2024".
        /// </summary>
        protected override Файл StatupInitialization()
        {
            Файл output = new Файл()
            {
                ВерсПрог = _variableResorces.XTaxSystem,
                ВерсФорм = ФайлВерсФорм.Item503,
                ИдФайл = this._fileId,
                Документ = new ФайлДокумент()
            };

            // Each component is zero-padded separately, so a single-digit day such as 7 becomes
            // "07", and the year always has four digits.
            output.Документ.ДатаДок = string.Format("{0}.{1}.{2}", DateTime.Now.Day.ToString("00"), DateTime.Now.Month.ToString("00"), DateTime.Now.Year.ToString("0000"));
            output.Документ.КНД = ФайлДокументКНД.Item1165034;
            output.Документ.ИдФайлОсн = new ФайлДокументИдФайлОсн();
            output.Документ.ДокНапрНО = new ФайлДокументДокНапрНО();

            // Every other field of Документ keeps the value that the Файл and ФайлДокумент
            // constructors give it.
            return output;
        }
    }
}
