/*
 * Exposes the repository's forms and reporting infos, and picks a form from the content of an XML
 * stream. A document whose root is an "ошибка" element with an "описание" child maps to one fixed
 * SchemasSchema. Any other document, or one that fails to load, gives null.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Edo.FormInfrastructure.Entities;
using LANBEREL.Edo.FormInfrastructure.Forms.Configuration;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.Edo.FormInfrastructure.Formservice
{
    /// <summary>
    /// Реализация информации о формах.
    /// </summary>
    public class GetFormsInfo : IGetFormsInfo
    {
        private IEdoFormInfoRepository _infoFactory;

        public GetFormsInfo(IEdoFormInfoRepository infoFactory)
        {
            _infoFactory = infoFactory;
        }

        IEnumerable<IFormInfo> IGetFormsInfo.GetFormsInfo()
        {
            return _infoFactory.GetAll();
        }

        /// <summary>
        /// The stream must be seekable: its position is reset to zero after loading so the caller
        /// can read it again. A non-seekable stream throws at that point and the catch returns
        /// null.
        /// </summary>
        public IFormInfo GetFormsInfoByContent(Stream content)
        {
            try
            {
                // With default reader settings, disposing the reader leaves the caller's stream
                // open.
                using (var xmlReader = XmlReader.Create(content))
                {
                    var xDocument = XDocument.Load(xmlReader);
                    content.Position = 0;
                    var rootValue = xDocument.Root.Value;
                    var elements = xDocument.Elements();
                    // Element on the document itself returns only the root element, and only when
                    // the root has this name.
                    var error = xDocument.Element("ошибка");
                    if (error.IsNotNull() && error.Element("описание").IsNotNull())
                    {
                        return new SchemasSchema
                        {
                            Schema = "TR_SOSH_2_700_05_09_02_01.xsd",
                            Form = "TR_SOSH_2_700_05_09_02_01.xaml",
                            Key = "TR_SOSH_2_700_05_09_02_01"
                        };
                    }
                    return null;
                }
            }
            catch
            {
                //Чтобы поймать битый xml и вернуть null форму
                return null;
            }
        }

        public IEnumerable<IEdoReportingInfo> GetReportingInfos()
        {
            return _infoFactory.GetAllReportingInfos();
        }
    }
}
