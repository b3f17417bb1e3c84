/*
 * Base for transforms that rewrite a document's stored body. It deserializes the content as T,
 * hands the object to TransformBody, then serializes the result in Windows-1251 and replaces the
 * document's content with it. The same entity is returned, changed in place.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public abstract class AbstractBodyTransform<T> : CompositeTransform<IDocument> where T:class
    {
        protected ISerializationService _serializationService;
        /// <summary>
        /// Kept for derived classes; it is not read in this class.
        /// </summary>
        protected UpdateDocBodyMode _updateMode;
        public AbstractBodyTransform(ISerializationService serializer, UpdateDocBodyMode updateMode)
        {
            _serializationService = serializer;
            _updateMode = updateMode;
        }

        public override IDocument Transform(IDocument entity)
        {
            // The content is rewound so deserialization reads from the start, even if an earlier
            // reader left the stream at its end.
            entity.Content.Position = 0;

            var documentBody = _serializationService.Deserialize<T>(entity.Content);
            var documentBodyTransformed = TransformBody(documentBody, entity);

            // The old content is cleared before the new bytes are written, so only the transformed
            // body remains.
            entity.ClearContent();
            entity.Content.WriteData(_serializationService.Serialize(documentBodyTransformed, Encodings.Windows1251).ReadAllBytes());

            return entity;
        }

        /// <summary>
        /// Returns null unless a derived class overrides it.
        /// </summary>
        protected virtual decimal? GetVersion(T documentBody)
        {
            return null;
        }

        /// <summary>
        /// Whatever object this returns is what gets serialized and stored as the document's new
        /// content.
        /// </summary>
        protected abstract T TransformBody(T documentBody, IDocument document);
    }
}
