using LANBEREL.Tax.DAL.Entities;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform
{
    public interface IDocumentTransformFactory
    {
        /// <summary> Получить трансформацию для заполнения полей изменяющихся в зависимости от доверенности
        /// или представителя по ним </summary>
        ITransform<IDocument> GetFromProcurationTransform(IConnection connection);

        /// <summary>
        /// Returns a transform that sets one parameter in the XML content to the new value.
        /// </summary>
        ITransform<byte[]> GetParamInXmlTransform(string newValue, TaxParamNames param);
    }
}
