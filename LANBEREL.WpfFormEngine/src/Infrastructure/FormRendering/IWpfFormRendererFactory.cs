using System;
using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine.Infrastructure.FormRendering
{
    /// <summary>
    /// Класс, представляющий фабрику для создания рендерера форм
    /// для платформы WPF.
    /// </summary>
    public interface IWpfFormRendererFactory
    {
        /// <summary>
        /// Создает рендерер форм WPF.
        /// </summary>
        /// <param name="xsdSchemas">Коллекция схем данных формы.</param>
        /// <param name="nameCreator">Сервис имен.</param>
        /// <param name="xamlName">Имя формы файла Xaml.</param>
        /// <param name="formParams">Каталог параметров формы.</param>
        /// <param name="mode">Режим открытия формы.</param>
        /// <param name="xml">Схема xml.</param>
        /// <param name="validationCallback">Делегат обработки ошибок.</param>
        /// <returns>Рендерер форм WPF.</returns>
        IFormRenderer CreateRenderer(IEnumerable<IXsdSchema> xsdSchemas, IFormNameCreator nameCreator, string xamlName,
                                     IParamsCatalog<object> formParams, ViewMode mode, byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback);

        /// <summary>
        /// Создает рендерер форм WPF.
        /// </summary>
        /// <param name="xsdSchemas">Коллекция схем данных формы.</param>
        /// <param name="nameCreator">Сервис имен.</param>
        /// <param name="xamlName">Имя формы файла Xaml.</param>
        /// <param name="formParams">Каталог параметров формы.</param>
        /// <param name="validationCallback">Делегат обработки ошибок.</param>
        /// <returns>Рендерер форм WPF.</returns>
        IFormRenderer CreateRenderer(IEnumerable<IXsdSchema> xsdSchemas, IFormNameCreator nameCreator, string xamlName,
                                     IParamsCatalog<object> formParams,
                                     EventHandler<ValidationCallbackArgs> validationCallback);
    }
}
