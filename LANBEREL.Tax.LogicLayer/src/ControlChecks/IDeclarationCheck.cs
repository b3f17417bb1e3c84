using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.ControlChecks
{
    /// <summary>
    /// Камеральная проверка декларации (контрольные соотношения одного формата)
    /// </summary>
    public interface IDeclarationCheck
    {
        /// <summary>
        /// Выполнить проверку
        /// </summary>
        /// <param name="env">Окружение проверок</param>
        /// <param name="document">ТД документа</param>
        /// <param name="relatedDocuments">ТД связанных документов</param>
        IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments);
    }
}
