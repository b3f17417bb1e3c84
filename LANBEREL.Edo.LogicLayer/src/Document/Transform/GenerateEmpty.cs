/*
 * Replaces a document's content with the serialized form of a freshly constructed, default-valued
 * `T`, encoded as windows-1251, giving an empty form body of that type.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Transforms;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public class GenerateEmpty<T> : CompositeTransform<IDocument> where T : class,new()
    {
        private ISerializationService _serializer;

        public GenerateEmpty(ISerializationService serializer)
        {
            _serializer = serializer;
        }

        public override IDocument Transform(IDocument entity)
        {
            T pulo = new T();
            // Existing content is cleared first so the new bytes are not appended to the old body.
            entity.ClearContent();
            entity.Content.WriteData(_serializer.Serialize<T>(pulo, Encodings.Windows1251).ReadAllBytes());

            return entity;
        }
    }
}
