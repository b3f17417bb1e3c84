/*
 * Creates the starting Файл for the НО_НДФЛ 2.5.05 registry file. The constructor passes all of
 * its services to the base class, and StatupInitialization fixes the form version and КНД. It also
 * creates an empty СвРекв and a document array with room for one entry, to be filled later by
 * other code.
 */
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NO_NDFL2_1_399_00_05_05_01_registry;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Объектный билдер для создания файла-реестра НО_НДФЛ_2.5.05
    /// </summary>
    public sealed class NoNdfl2_5_05_RegistryBuilder : ObjectiveDocAutoBuilder<Файл>
    {
        /// <summary>
        /// Keeps no state of its own; every dependency is passed straight to the base class.
        /// </summary>
        public NoNdfl2_5_05_RegistryBuilder(
            IAutocreationMap map,
            ISearchParamEngineService paramService,
            ITaxSettingsService settingsSvc,
            ISerializableDictionaryService dictionaryService,
            IConnection activeConnection,
            ITaxRoute activeRoute,
            IProcurationService procurationService)
            : base(map, paramService, settingsSvc, dictionaryService, activeConnection, activeRoute, procurationService)
        {

        }

        protected override Файл StatupInitialization()
        {
            // new ФайлДокумент[1] creates one array slot that holds null until something assigns a
            // document to it.
            return new Файл()
            {
                ВерсФорм = ФайлВерсФорм.Item505,
                КНД = ФайлКНД.Item1151078,
                СвРекв = new ФайлСвРекв(),
                Документ = new ФайлДокумент[1]
            };
        }
    }
}
