using System;
using System.Collections.Generic;
using System.Windows;
using LANBEREL.WpfFormEngine.FormBuild.ParamsSetter;

namespace LANBEREL.WpfFormEngine.Services.ResourcesService
{
    /// <summary>
    /// Представляет загрузчик параметров формы "Сведения о работнике переданные для регистрации"
    /// </summary>
    class WorkerDictionaryParamsLoader : IFormParamsLoader
    {
        /// <summary>
        ///     Ключ для получения конфигурации (получения требуемого источника данных) из файла ресурсов форм
        /// </summary>
        private const string key = "RequisiteConfig";

        /// <summary>
        /// Формат пути к файлу ресурсов с конфигурацией параметров
        /// </summary>
        private const string sourceFormat = "pack://application:,,,/LANBEREL.WpfFormEngine;component/Resources/WorkerDictionaryParams/{0}.xaml";

        /// <summary>
        /// Содержит пути к необходимым конфигурациям расположения параметров формы "Сведения о работнике переданные для регистрации"
        /// </summary>
        private readonly List<string> mergeSources;

        /// <summary>
        /// Built once in the constructor; every LoadConfiguration call returns this same instance.
        /// </summary>
        private CompoundConfig config;

        /// <summary>
        /// Заполняет информацию о источниках данных для формы "Сведения о работнике переданные для регистрации" и вызывает загрузку параметров
        /// </summary>
        public WorkerDictionaryParamsLoader()
        {
            // A single source; the entry is substituted into sourceFormat, so a name without a
            // matching embedded resource makes loading throw.
            mergeSources = new List<string>
                                {
                                    "WorkersConfig"
                                };

            // Loading happens in the constructor, so a broken resource makes construction itself
            // fail.
            config = Load();
        }

        public IRequisiteConfig LoadConfiguration()
        {
            return config;
        }

        /// <summary>
        /// Загружает параметры формы "Сведения о работнике переданные для регистрации"
        /// </summary>
        /// <returns>Параметры формы</returns>
        private CompoundConfig Load()
        {
            CompoundConfig config = new CompoundConfig();
            foreach(string workerDictSourceName in mergeSources)
            {
                // Setting Source loads the pack URI resource synchronously. The dictionary must
                // hold a "RequisiteConfig" entry that implements IRequisiteConfig, or the cast
                // throws.
                ResourceDictionary wDictFormParams = new ResourceDictionary
                                                 {
                                                     Source =
                                                         new Uri(string.Format(sourceFormat, workerDictSourceName),
                                                                 UriKind.Absolute)
                                                 };
                IRequisiteConfig currentWorkerDictConfig = (IRequisiteConfig)wDictFormParams[key];
                config.Add(currentWorkerDictConfig);
            }
            return config;
        }
    }
}
