using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LANBEREL.PRIBEVIO.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.FormInfrastructure.Forms
{
    /// <summary>
    /// Finds the form of a fund document by the name of its root element: the name is read as a
    /// form type, and the actual form of that type is returned. Unknown roots give no form.
    /// </summary>
    public class DocumentFormDetector : IDocumentFormDetector
    {
        private readonly IPribevioFormInfoFacade _formInfoFacade;

        public DocumentFormDetector(IPribevioFormInfoFacade formInfoFacade)
        {
            _formInfoFacade = formInfoFacade;
        }

        public IPribevioFormInfo DetectForm(Stream document)
        {
            var formName = GetFormName(document);
            FormType formType;
            return formName != null && Enum.TryParse(formName, true, out formType)
                ? _formInfoFacade.GetActualForm(formType)
                : null;
        }

        public XElement GetFormRootElement(XElement document)
        {
            return document;
        }

        public string GetFormName(Stream document)
        {
            if (document == null)
            {
                return null;
            }
            if (document.CanSeek)
            {
                document.Position = 0;
            }
            try
            {
                var root = GetFormRootElement(XElement.Load(document));
                FormType formType;
                return Enum.TryParse(root.Name.LocalName, true, out formType) ? root.Name.LocalName : null;
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
            finally
            {
                if (document.CanSeek)
                {
                    document.Position = 0;
                }
            }
        }

        public IFormPath GetFormPath(string formName)
        {
            return formName == null ? null : new FormPath { Path = formName, FormName = formName };
        }
    }
}
