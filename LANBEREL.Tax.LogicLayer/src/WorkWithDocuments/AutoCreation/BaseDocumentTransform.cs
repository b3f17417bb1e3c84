using System.IO;
using System.Xml.Serialization;
using LANBEREL.Utility.Transforms;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Преобразование потока с данными
    /// </summary>
    public abstract class BaseDocumentTransform : CompositeTransform<Stream>
    {
        /// <summary>
        /// Shared per-run environment; derived transforms read source data and services from it and
        /// may set the halted flag to report a user cancel.
        /// </summary>
        protected IAutoCreationEnvironment _environment;

        /// <summary>
        /// Преобразование потока с данными
        /// </summary>
        /// <param name="entity">Содержимое xml документа</param>
        /// <returns>Преобразованное содержимое</returns>
        public override abstract Stream Transform(Stream entity);

        /// <summary>
        /// The environment is stored as given, so all transforms chained for one run share the same
        /// instance.
        /// </summary>
        public BaseDocumentTransform(IAutoCreationEnvironment env)
        {
            _environment = env;
        }
    }
}
