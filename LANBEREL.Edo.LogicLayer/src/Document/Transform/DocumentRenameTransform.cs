/*
 * Gives a document a newly generated name and, when its XML root carries an ИдФайл attribute,
 * rewrites that attribute to the same name. The name comes from the injected name creator, which
 * receives the stored parameter dictionary wrapped in a parameter catalog. The extended name is
 * assigned to both `Name` and `OriginalName`. The content stream is then parsed, truncated and
 * re-serialized in place as windows-1251, so the caller's stream object is reused rather than
 * replaced.
 */
using LANBEREL.Edo.DAL.Entities;
using System.IO;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Utility.Extensions;
using System.Xml;
using System.Text;
using LANBEREL.Utility.Common;
using System.Xml.Linq;
using LANBEREL.Utility.Transforms;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility;
using System.Collections.Generic;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
    public class DocumentRenameTransform : CompositeTransform<IDocument>
    {
        private IFormNameCreator _nameCreator;
        private Dictionary<FormNameCreateParams, object> _renameParams;

        public DocumentRenameTransform(IFormNameCreator nameCreator, Dictionary<FormNameCreateParams, object> paramDic)
        {
            _nameCreator = nameCreator;
            _renameParams = paramDic;
        }

        public override IDocument Transform(IDocument entity)
        {
            //первым делом обновим имя документа, так как оно испольуется формами
            var newFileName = _nameCreator.CreateFormName(new ParamsCatalog<FormNameCreateParams>(_renameParams));
            // Both names get the ".xml" suffix while the attribute later receives the bare name,
            // e.g. a creator result "ON_X" gives Name "ON_X.xml" and ИдФайл "ON_X".
            entity.OriginalName = entity.Name = string.Format("{0}.xml", newFileName);

            // Rewinds first so that both the length check and the XML reader start from the
            // beginning of whatever was previously written or read.
            entity.Content.Position = 0;
            if (entity.Content.Length > 0)
            {

                using (XmlReader reader = XmlReader.Create(entity.Content))
                {
                    // The whole tree is loaded into memory here, which is what allows the same
                    // stream to be emptied and overwritten below without losing the data being
                    // edited.
                    XElement root = XElement.Load(reader);
                    var idAttribute = root.Attribute("ИдФайл");
                    if (idAttribute.IsNotNull())
                    {
                        // Truncates to zero so the re-saved XML cannot leave trailing bytes of the
                        // old content when it is shorter.
                        entity.Content.SetLength(0);

                        var stream = entity.Content;
                        XmlWriterSettings settings = new XmlWriterSettings();
                        // XmlWriter writes the chosen encoding into the XML declaration as well as
                        // using it for the bytes.
                        settings.Encoding = Encoding.GetEncoding("windows-1251");

                        using (XmlWriter writer = XmlWriter.Create(stream, settings))
                        {
                            idAttribute.Value = newFileName;
                            root.Save(writer);
                        }
                        // Rewinds after writing so the next consumer reads the rewritten document
                        // from its start.
                        entity.Content.Position = 0;
                    }
                }
            }

            return entity;
        }
    }
}
