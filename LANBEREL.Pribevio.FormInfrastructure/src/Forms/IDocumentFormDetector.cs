using System.IO;
using System.Xml.Linq;
using LANBEREL.PRIBEVIO.FormInfrastructure.Forms;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    /// <summary>
    /// Определение формы ФСС по содержимому документа.
    /// </summary>
    public interface IDocumentFormDetector
    {
        /// <summary>
        /// Форма документа или null, если форма не определена
        /// </summary>
        IPribevioFormInfo DetectForm(Stream document);
        /// <summary>
        /// Корневой элемент формы внутри документа (сам документ, если форма в корне)
        /// </summary>
        XElement GetFormRootElement(XElement document);
        /// <summary>
        /// Имя визуальной формы документа или null
        /// </summary>
        string GetFormName(Stream document);
        IFormPath GetFormPath(string formName);
    }
}
