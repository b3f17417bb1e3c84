namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Объект умеет валидировать структуру отчетности ФСС
    /// </summary>
    public interface IPribevio4StructureValidor
    {
        /// <summary>
        /// Операция проверяет структуру документа ФСС на соответствие логическому представлению
        /// </summary>
        /// <param name="document">Проверяемый документ</param>
        /// <param name="rootElement">Элемент документа для проверки</param>
        /// <param name="errors">Ошибки, которые найдены при валидации</param>
        /// <param name="isCorrection">Корректирущий отчет</param>
        /// <returns>Валиден ли документ по структуре или нет</returns>
        bool IsValid(XDocument document, XElement rootElement, ICollection<System.Exception> errors, bool isCorrection);
    }
}
