using System;
using System.IO;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Интерфейс для конвертации в xml
    /// </summary>
    public interface IXmlConversion
    {
        #region Public methods

        /// <summary>
        /// Преобразовать к XML
        /// </summary>
        /// <param name="source">Исходный поток</param>
        /// <returns>XML поток</returns>
        Stream Convert(Stream source);

        /// <summary>
        /// Может ли конвертация конвертировать заданный поток
        /// </summary>
        /// <param name="checkedStream">Проверяемый поток</param>
        /// <returns>Да - может, иначе нет</returns>
        bool CanConvertFrom(Stream checkedStream);

        #endregion
    }
}
