/*
 * Adjusts a deserialized Файл body according to the update-mode flags. It sets the file identifier
 * from the document name, and it stamps the product version from the variable resources. Every
 * other field is returned as received.
 */
using System;
using System.IO;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;
using Edo.Repository.Xml.Format.UO_SIGN;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Edo.LogicLayer.Services;

using LANBEREL.Repository;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public class NoteSignRejectTransform : AbstractBodyTransform<Файл>
    {
        private IVariableResources _varResources;

        public NoteSignRejectTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IVariableResources varResources)
            : base(serializer, updateMode)
        {
            _varResources = varResources;
        }

        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                // Both the directory and the last extension are dropped, so a document named
                // "a.b.xml" gives "a.b".
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }

            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
            {
                documentBody.ВерсПрог = _varResources.ProductVersion.ToString();
            }

            return documentBody;
        }
    }
}
