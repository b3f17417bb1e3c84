/*
 * Creates the starting Файл for the НО_НДФЛ 2.5.06 registry file, with the same constructor shape
 * as the 2.5.05 builder. StatupInitialization sets version 506 and the same КНД, but creates a
 * single Документ object instead of an array and leaves СвРекв unset.
 */
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NO_NDFL2_1_399_00_05_06_01_registry;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.DictionaryRepository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Объектный билдер для создания файла-реестра НО_НДФЛ_2.5.06
    /// </summary>
    public sealed class NoNdfl2_5_06_RegistryBuilder : ObjectiveDocAutoBuilder<Файл>
    {
        /// <summary>
        /// Takes no arguments beyond what the base class needs, so no extra fields are stored.
        /// </summary>
        public NoNdfl2_5_06_RegistryBuilder(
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
            // Документ is created here directly, so later code fills this object rather than an
            // array slot.
            return new Файл()
            {
                ВерсФорм = ФайлВерсФорм.Item506,
                КНД = ФайлКНД.Item1151078,
                Документ = new ФайлДокумент()
            };
        }
    }
}
