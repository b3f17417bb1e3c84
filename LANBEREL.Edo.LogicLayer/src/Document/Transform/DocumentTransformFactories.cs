/*
 * A two-stage builder for document transforms. IDocumentTransformFactory is narrowed with
 * ForVersion and ForKnd, each of which returns itself. ForDocument then switches to the configured
 * factory, whose steps (rename, body updates, empty generation, seller document from an answer)
 * each return the builder for chaining. GetResult ends the chain with an ITransform<IDocument>.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Utility;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Transforms;
using LANBEREL.Edo.DAL.Utility;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public interface IConfiguriedDocTransformFactory 
    {
        IConfiguriedDocTransformFactory UpdateName(
            Dictionary<FormNameCreateParams, object> nameParams);

        /// <summary>
        /// updateMode is a flags value, so several body parts can be combined in one call.
        /// </summary>
        IConfiguriedDocTransformFactory UpdateBody(UpdateDocBodyMode updateMode);

        IConfiguriedDocTransformFactory UpdateBodyFromParamsCatalog(
            UpdateDocBodyMode updateMode,
            IParamsCatalog<object> formParamsCatalog);

        IConfiguriedDocTransformFactory GenerateEmpty();

        ITransform<IDocument> GetResult();

        IConfiguriedDocTransformFactory GetSellerDocFromAnswer(IDocument sellerDocument);
    }

    public interface IDocumentTransformFactory
    {
        IConfiguriedDocTransformFactory ForDocument(IDocument doc);
        IDocumentTransformFactory ForVersion(decimal? version);
        IDocumentTransformFactory ForKnd(string knd);
    }
}
