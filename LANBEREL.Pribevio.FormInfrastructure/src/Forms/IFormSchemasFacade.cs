using System.Collections.Generic;
using System.IO;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    /// <summary>
    /// Схемы форм ФСС и поиск формы по типу и версии.
    /// </summary>
    public interface IFormSchemasFacade
    {
        Stream GetXSD(IPribevioFormInfo info);
        /// <summary>
        /// Поток основной схемы, затем потоки подключаемых схем
        /// </summary>
        IEnumerable<Stream> GetAllXsd(IPribevioFormInfo info);
        IPribevioFormInfo GetFormByTypeAndVersion(FormType formType, string version);
        IPribevioFormInfo GetActualForm(FormType formType);
    }
}
