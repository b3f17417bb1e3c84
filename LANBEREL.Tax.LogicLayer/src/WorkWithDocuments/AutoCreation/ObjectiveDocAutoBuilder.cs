/*
 * Base for builders that create a document of type T and fill it from a source document.
 * Initialize must come first, creating the starting object through StatupInitialization;
 * FillFromDocument then serializes it, reads the KND and version of both it and the source, packs
 * the source and services into an AutoCreationEnvironment and asks the map for the matching
 * transform chain. The chain's output is deserialized back into the document, and GetResult
 * serializes it again or reports a halt recorded by a transform.
 */
using System;
using System.Xml;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Common;
using System.IO;
using LANBEREL.DictionaryRepository;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.ON_OPDOCNO_1_912_01_05_03_01;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.XmlRepresentation.Utility;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Строитель документа для автоформирования
    /// </summary>
    public abstract class ObjectiveDocAutoBuilder<T> : IDocAutoBuilder, IInitializedDocBuilder
        where T : class
    {
        // Формируемый документ
        protected T _document;

        private readonly ISerializableDictionaryService _dictionaryService;

        private IAutocreationMap _map;

        private ISearchParamEngineService _paramService;

        private ITaxSettingsService _settingsSvc;

        protected IConnection _activeConnection;

        protected ITaxRoute _activeRoute;


        private bool _buildHasUserCancell;

        /// <summary>
        /// Stays at its default until Initialize(InventoryType) sets it; FillFromDocument hands it
        /// to transforms through the environment.
        /// </summary>
        private InventoryType _inventoryType;

        private readonly IProcurationService _procurationService;  
        
        #region Абстрактные методы и свойства
        
        /// <summary>
        /// Called by Initialize to create the starting document that FillFromDocument serializes as
        /// the template for the transforms.
        /// </summary>
        protected abstract T StatupInitialization();

        #endregion

        #region Инициализация и сохранение результата

        public ObjectiveDocAutoBuilder(IAutocreationMap map,
            ISearchParamEngineService paramService,
            ITaxSettingsService settingsSvc,
            ISerializableDictionaryService dictionaryService,
            IConnection activeConnection,
            ITaxRoute activeRoute,
            IProcurationService procurationService)
        {
            _map = map;
            _paramService = paramService;

            _buildHasUserCancell = false;

            _activeConnection = activeConnection;
            _activeRoute = activeRoute;
            _settingsSvc = settingsSvc;
            _dictionaryService = dictionaryService;
            _procurationService = procurationService;
        }

        /// <summary>
        /// Заполняет некоторые области документа из документа данных
        /// </summary>
        /// <param name="data"></param>
        /// <returns>Возвращает себя для связывания</returns>
        IInitializedDocBuilder IInitializedDocBuilder.FillFromDocument(Stream data, string sourceFileName)
        {
            // A null stream skips all filling and returns the builder unchanged, so GetResult then
            // yields the document as Initialize made it.
            if (data.IsNotNull())
            {
                // Rewinds the source so the parameter search reads it from the start; the same
                // stream is later handed to transforms as SourceDocumentStream.
                data.Position = 0;

                string docKnd = string.Empty;
                string sourceKnd = string.Empty;
                double fileVersion = 0.0;

                // Генерация xml
                var tmpXml = Helper.Serialize(_document, Encodings.Windows1251);

                sourceKnd = _paramService.GetParamValue(data, TaxParamNames.KND) as string;
                var sourceVersion = _paramService.GetParamValue(data, TaxParamNames.VersForm) as string;

                // Получение кнд и версии из выгружаемого файла
                docKnd = _paramService.GetParamValue(tmpXml, TaxParamNames.KND) as string;
                fileVersion = XmlConvert.ToDouble(_paramService.GetParamValue(tmpXml, TaxParamNames.VersForm) as string);
                
                
                var env = new AutoCreationEnvironment();
                env.AddParam(AutoCreationEnvironmentParams.SourceDocumentStream, data);
                env.AddParam(AutoCreationEnvironmentParams.SearchParamService, _paramService);
                env.AddParam(AutoCreationEnvironmentParams.DictionaryService, _dictionaryService);
                env.AddParam(AutoCreationEnvironmentParams.SourceFileName, sourceFileName);
                env.AddParam(AutoCreationEnvironmentParams.InventoryTypeParam, _inventoryType);
                env.AddParam(AutoCreationEnvironmentParams.ProcurationService, _procurationService);
                // Transforms read this flag to choose ПризОтпрУП; it is true for any connection
                // whose IsCeo is false.
                env.AddParam(AutoCreationEnvironmentParams.SenderIsRep, !_activeConnection.IsCeo);

                if (!_activeConnection.IsCeo)
                {
                    // Added only for non-CEO connections, so it is absent from the environment
                    // when the connection is the CEO.
                    env.AddParam(AutoCreationEnvironmentParams.ProcurationContent, _procurationService.GetProcurationContent(_activeConnection, _activeRoute));
                }

                // The signer name is taken from the CEO certificate subject and trimmed; without a
                // certificate SignerFIO is not added.
                if (_activeConnection.With(c => c.CeoCertificate).IsNotNull())
                    env.AddParam(AutoCreationEnvironmentParams.SignerFIO, global::TORDALOR.Crypto.Helper.GetFioFromNameComponent(_activeConnection.CeoCertificate.Subject).Trim());

                // Выбор нужного преобразования
                var transform = _map.GetTransform(docKnd, XmlConvert.ToString(fileVersion), sourceKnd, sourceVersion, env);

                // When no map rule matches, the transform is null and _document keeps its starting
                // content, with no halt recorded.
                if (transform.IsNotNull())
                {
                    // Выполнение преобразования
                    var transformed = transform.Transform(tmpXml);
                    transformed.Position = 0;

                    // Cохранение результата
                    _document = Helper.Deserialize<T>(transformed);

                    // Read after the whole chain has run, so a halt set by any transform in it
                    // marks the build as halted.
                    _buildHasUserCancell = env.AutoCreationIsHalted;
                }
            }
            return this;
        }

        /// <summary>
        /// Возвращает результат моделирования
        /// </summary>
        /// <returns>Возвращает результат моделирования</returns>
        AutoGenerationResult IInitializedDocBuilder.GetResult()
        {
            // A halt outranks the document: the result carries no stream even if _document was
            // filled.
            if (_buildHasUserCancell)
            {
                return new AutoGenerationResult(null, AutoGenerationStatus.Halted);
            }

            Stream resStream = null;

            if (_document.IsNotNull())
            {
                resStream = Helper.Serialize<T>(_document, Encodings.Windows1251);
            }

            return new AutoGenerationResult(resStream, AutoGenerationStatus.Success);
        }

        #endregion

        #region Интерфейс IDocAutoBuilder

        IInitializedDocBuilder IDocAutoBuilder.Initialize()
        {
            _document = StatupInitialization();
            return this;
        }

        IInitializedDocBuilder IDocAutoBuilder.Initialize(InventoryType inventoryType)
        {
            _inventoryType = inventoryType;
            // Sets the inventory type first so that the environment built in FillFromDocument
            // carries it, then runs the parameterless Initialize through the interface.
            return (this as IDocAutoBuilder).With(x => x.Initialize());
        }
        #endregion
    }
}
