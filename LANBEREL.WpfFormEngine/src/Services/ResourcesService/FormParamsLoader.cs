using System;
using System.Collections.Generic;
using System.Windows;
using LANBEREL.WpfFormEngine.FormBuild.ParamsSetter;

namespace LANBEREL.WpfFormEngine.Services.ResourcesService
{
    /// <summary>
    /// Представляет загрузчик параметров формы
    /// </summary>
    class FormParamsLoader : IFormParamsLoader
    {
        /// <summary>
        ///     Ключ для получения конфигурации (получения требуемого источника данных) из файла ресурсов форм
        /// </summary>
        private const string key = "RequisiteConfig";

        /// <summary>
        /// Формат пути к файлу ресурсов с конфигурацией параметров
        /// </summary>
        private const string sourceFormat = "pack://application:,,,/LANBEREL.WpfFormEngine;component/Resources/FormParams/{0}.xaml";

        /// <summary>
        /// Содержит пути к необходимым конфигурациям расположения параметров форм
        /// </summary>
        private readonly List<string> mergeSources;

        /// <summary>
        /// Filled in the constructor and shared by all LoadConfiguration calls.
        /// </summary>
        private CompoundConfig config;

        /// <summary>
        /// Заполняет информацию о источниках данных для форм и вызывает загрузку параметров
        /// </summary>
        public FormParamsLoader()
        {
            // Each name maps to FormParams/{name}.xaml; configs are added to the compound in this
            // order.
            mergeSources = new List<string>
                                {
                                    "SharedConfig",
                                    "TaxConfig",
                                    "PFRConfig",
                                    "OtherConfig",
                                    "OrgCodesConfig",
                                    "PRIBEVIOConfig",
                                    "FsrarConfig",
                                    "ContractorsConfig",
                                    "SignConfig",
                                    "EdoConfig"
                                };

            // Any missing or malformed resource throws here during construction.
            config = Load();
        }

        public IRequisiteConfig LoadConfiguration()
        {
            return config;
        }

        /// <summary>
        /// Загружает параметры форм
        /// </summary>
        /// <returns>Параметры форм</returns>
        private CompoundConfig Load()
        {
            CompoundConfig config = new CompoundConfig();
            foreach(string formSourceName in mergeSources)
            {
                // Each resource must expose "RequisiteConfig" as IRequisiteConfig; a missing key
                // yields null and a wrong type makes the cast throw.
                ResourceDictionary specificFormParams = new ResourceDictionary
                                                 {
                                                     Source =
                                                         new Uri(string.Format(sourceFormat, formSourceName),
                                                                 UriKind.Absolute)
                                                 };
                IRequisiteConfig currentConfig = (IRequisiteConfig)specificFormParams[key];
                config.Add(currentConfig);
            }
            return config;
        }
    }
}
