using Draveno.Cyrovel.Velbevo.Reports.Dictionaries;
using System;

namespace Draveno.Cyrovel.Velbevo.Reports
{
    public class WsrtConfiguration
    {
        /// <summary>
        /// Created once when the type is first used; every caller shares this instance.
        /// </summary>
        private static WsrtConfiguration s_configuration = new WsrtConfiguration();

        public static WsrtConfiguration Instanse { get { return s_configuration; } }

        private WsrtConfiguration() {
            // Only the query provider has a default. DictionaryLoader stays null until
            // SetDictionaryLoader is called.
            DictionaryQueryProvider = new DefaultDictionaryQueryProvider();
        }

        /// <summary>
        /// Задаёт новый загрузчик словарей, используемый для обновления словарей в шаблонах WSR
        /// </summary>
        /// <param name="dictLoader"> Новый загрузчик словарей</param>
        public WsrtConfiguration SetDictionaryLoader(IDictionaryLoader dictLoader)
        {
            if (dictLoader == null)
                throw new ArgumentNullException("dictLoader");

            DictionaryLoader = dictLoader;
            return this;
        }

        /// <summary>
        /// Задаёт новый поставщик запросов для загрузки словарей. Используется для выборочной загрузки словарей по условию. 
        /// </summary>
        /// <param name="provider"> Новый поставщик запросов для загрузки словарей</param>
        public WsrtConfiguration SetDictionaryQueryProvider(IDictionaryQueryProvider provider)
        {
            if (provider == null)
                throw new ArgumentNullException("provider");

            DictionaryQueryProvider = provider;
            return this;
        }

        /// <summary>
        /// Загрузчик словарей, используемый для обновления словарей в шаблонах WSR. 
        /// </summary>
        internal static IDictionaryLoader DictionaryLoader { get; private set; }

        /// <summary>
        /// Поставщик запросов для загрузки словарей. Используется для выборочной загрузки словарей по условию.
        /// </summary>
        internal static IDictionaryQueryProvider DictionaryQueryProvider { get; private set; }
    }

}
