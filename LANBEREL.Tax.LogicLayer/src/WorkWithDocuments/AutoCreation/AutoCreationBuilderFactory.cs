using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Picks the reply builder from the received document code and version and lazily loads the
    /// embedded transformation map.
    /// </summary>
    public sealed class AutoCreationBuilderFactory:IAutoCreationBuilderFactory
    {
        private readonly LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService _searchService;
        /// <summary>
        /// Сервис настроек сети передачи.
        /// </summary>
        private readonly LANBEREL.Tax.LogicLayer.Services.ITaxSettingsService _settingsSvc;
        private readonly IVariableResources _variableRes;
        private readonly LANBEREL.DictionaryRepository.ISerializableDictionaryService _dictionaryService;
        private readonly Procuration.Services.IProcurationService _procurationService;
        
        /// <summary>
        /// Loaded on first access and then cached; the lazy load has no locking.
        /// </summary>
        private IAutocreationMap _map;

        public AutoCreationBuilderFactory(
            LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService searchSvc,
            LANBEREL.Tax.LogicLayer.Services.ITaxSettingsService settingsSvc,
            LANBEREL.DictionaryRepository.ISerializableDictionaryService dictionaryService,
            IVariableResources variableRes,
            LANBEREL.Tax.LogicLayer.Procuration.Services.IProcurationService procurationService)
        {
            _searchService = searchSvc;
            _settingsSvc = settingsSvc;
            _variableRes = variableRes;
            _dictionaryService = dictionaryService;
            _procurationService = procurationService;
        }

        /// <summary>Карта автоформирования</summary>
        public IAutocreationMap AutoCreationMap
        {
            get
            {
                if (_map == null)
                {
                    var assembly = GetType().Assembly;
                    // The resource name must match the embedded file's namespace path exactly;
                    // otherwise the stream is null.
                    _map = XmlAutoCreationMap.Load(assembly.GetManifestResourceStream("LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.AutoCreationTransforms.AutoCreationMap.Implementation.AutoCreationMap.xml"));
                }
                return _map;
            }
        }

        #region IAutobuilderFactory Members

        /// <summary>
        /// Возвращает сторителей для конретных кнд и версий документов
        /// </summary>
        /// <param name="knd">КНД</param>
        /// <param name="version">Версия</param>
        /// <returns>Конкретную реализаци стоителя документов</returns>
        public IDocAutoBuilder GetBuilderByKndAndVersion(string knd, string version, string forFileName, string newDocumentName, IConnection connection, ITaxRoute route)
        {
            //Строитель создания документов извещения о необходимости внесения изменений 
            //и пояснения по требованию Налогового органа версии 5.02 КНД 1165034
            if (knd == "1165034" && version == "5.02")
            {
                return new OnOpDocBuilder(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, forFileName, newDocumentName, connection, route, _variableRes, _procurationService);
            }

            //Строитель создания документов извещения о необходимости внесения изменений 
            //и пояснения по требованию Налогового органа версии 5.03 КНД 1165034
            if (knd == "1165034" )
            {
                // The 5.02 check comes first, so an empty version falls through to the 5.03
                // builder.
                if (version == "5.03" || version.IsNullEmpty())
                {
                    return new OnOpDocBuilder_05_03_01(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, forFileName, newDocumentName, connection, route, _variableRes, _procurationService);                    
                }
            }

            //Строитель создания документов Извещение о выявлении признаков недостоверности сведений версии 5.01 КНД 1184002
            if (knd == "1184002")
            {
                if (version == "5.01" || version.IsNullEmpty())
                {
                    return new OnDocnpnoBuilder_05_01_01(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, forFileName, newDocumentName, connection, route, _variableRes, _procurationService);                    
                }
            }

            // ИУ Изменения в сметах КНД 1166102 версии 5_03
            if (knd == "1166102")
            {
                if (version == "5.03" || version.IsNullEmpty())
                {                                       
                    return new IuObDocBuilder(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, forFileName, newDocumentName, connection, route, _variableRes, _procurationService);                    
                }
            }

            // ОУВН Оператора по исполнению обязательств по УВН, даннымым (дусу) от лица УПДУС КНД 1125045 Версия 5.01
            if (knd == "1125045" && version == "5.01")
            {
                // Only an exact 5.01 goes here; any other version, including an empty one, is
                // handled by the 5.02 builder below.
                return new OnUvnpdusBuilder(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, forFileName, newDocumentName, connection, route, _variableRes, _procurationService);
            }

            // ОУВН Оператора по исполнению обязательств по УВН, даннымым (дусу) от лица УПДУС КНД 1125045 Версия 5.02
            if (knd == "1125045")
            {
                if (version == "5.02" || version.IsNullEmpty())
                {
                    return new OnUvnpdusBuilder_5_02(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, forFileName, newDocumentName, connection, route, _variableRes, _procurationService);
                }
            }

            //СПРАВКА о доходах и суммах налога физического лица для реестра КНД 1151078 версии 5,05
            if (knd == "1151078_registry")
            {
                // These versions use a comma. An empty version is caught by this block first, so
                // the 5.06 branch below gets only an exact "5,06".
                if (version == "5,05" || version == "5,04" || version.IsNullEmpty())
                {
                    return new NoNdfl2_5_05_RegistryBuilder(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, connection, route, _procurationService);
                }
            }

            //СПРАВКА о доходах и суммах налога физического лица для реестра КНД 1151078 версии 5,06
            if (knd == "1151078_registry")
            {
                if (version == "5,06" || version.IsNullEmpty())
                {
                    return new NoNdfl2_5_06_RegistryBuilder(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, connection, route, _procurationService);
                }
            }

            //Пояснение к протоколу обработки сведений о доходах физических лиц КНД 1150129 версии 5,01
            if (knd == "1150129")
            {
                if (version == "5,01" || version.IsNullEmpty())
                {
                    return new UT_POYASNSOOB_Builder_5_01(AutoCreationMap, _searchService, _settingsSvc, _dictionaryService, connection, route, _procurationService, newDocumentName);
                }
            }

            // Unknown code and version pairs return null, and the caller must handle that.
            return null;
        }

        #endregion
    }
}
