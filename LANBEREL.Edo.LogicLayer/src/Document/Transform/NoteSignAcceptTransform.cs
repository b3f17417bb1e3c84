/*
 * Updates an IZ_ACCEPT Файл body in place. Depending on the flags in updateMode, it sets ИдФайл to
 * the document name without extension and ВерсПрог to the text of ProductVersion.
 */
using System;
using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Файл = Edo.Repository.Xml.Format.IZ_ACCEPT.Файл;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
	public class NoteSignAcceptTransform:AbstractBodyTransform<Файл>
	{
		#region .Ctors
		public NoteSignAcceptTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IVariableResources varResources):base(serializer, updateMode)
        {
            _varResources = varResources;
        }
		#endregion

		#region Fields

		private IVariableResources _varResources;

		#endregion

		#region Methods

        /// <summary>
        /// Only the identifier and document-info flags matter here; the body object passed in is
        /// the one returned.
        /// </summary>
        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                // "path/accept.xml" becomes "accept": both the directory and the extension are
                // removed.
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }

            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
            {
                documentBody.ВерсПрог = _varResources.ProductVersion.ToString();
            }

            return documentBody;
        }

		#endregion
	}
}
